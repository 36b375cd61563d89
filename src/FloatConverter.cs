/*
 * A type converter that accepts conversion from no source type; every other member keeps the base
 * TypeConverter behaviour.
 */
using System;
using System.ComponentModel;

namespace Home.Editors
{
    public class FloatConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
            return false;
        }
    }
}
