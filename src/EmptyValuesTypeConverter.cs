using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

using Scea.Dom;
using System.Xml;

namespace Home.Editors
{
    /// <summary>
    /// Wraps the standard converter for a DOM type's value type, but hands empty strings back
    /// unchanged and returns every result as a string.
    /// </summary>
    public class EmptyValuesTypeConverter : TypeConverter
    {
        public EmptyValuesTypeConverter(string type)
        {
            XmlQualifiedName xmlType = new XmlQualifiedName(type, "http://home.scedev.net/schema/object");
            // The name is resolved only in the fixed object schema namespace, so only types
            // registered there can be used.
            DomComplexType ct = Scea.Dom.DomSchemaRegistry.GetComplexType(xmlType);
            Type domSystemType = ct.ValueType.Type;
            this.m_TypeConverter = TypeDescriptor.GetConverter(domSystemType);
        }

        /// <summary>
        /// Whether this converter can convert an object of the given type to the type of
        /// this converter, using the specified context.</summary>
        /// <param name="context">Formatting context</param>
        /// <param name="srcType">Type you want to convert from</param>
        /// <returns>True iff this converter can convert from the provided type</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return m_TypeConverter.CanConvertFrom(context, srcType);
        }

        /// <summary>
        /// Whether this converter can convert the object to the specified type, using the
        /// specified context.</summary>
        /// <param name="context">Formatting context</param>
        /// <param name="destType">Type you want to convert to</param>
        /// <returns>True iff this converter can convert to the provided type</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return m_TypeConverter.CanConvertTo(context, destType);
        }

        /// <summary>
        /// Converts the given value to the type of this converter.</summary>
        /// <param name="context">Formatting context</param>
        /// <param name="culture">Culture for the source type, i.e., the valueType</param>
        /// <param name="value">Value to convert</param>
        /// <param name="destType">Destination value type</param>
        /// <returns>The converted value, or null</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (value is string)
            {
                string str = value.ToString();
                // An empty string stays empty and never reaches the inner converter, so an unset
                // field remains blank.
                if (string.IsNullOrEmpty(str))
                    return string.Empty;
            }
                       
            object result = m_TypeConverter.ConvertTo(context, culture, value, destType);
            // The result is always returned in its string form, whatever destType asks for.
            return result.ToString();
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified
        /// context and culture information.</summary>
        /// <param name="context">Formatting context</param>
        /// <param name="culture">Culture for the source type, i.e., the valueType</param>
        /// <param name="value">Value to convert</param>
        /// <returns>The converted value, or null</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = value.ToString();
                if (string.IsNullOrEmpty(str))
                    return string.Empty;
            }
                        
            object result = m_TypeConverter.ConvertFrom(context, culture, value);
            // The inner converter acts as a parse check: text it accepts comes back as the string
            // form of the parsed value, and text it rejects raises its exception.
            return result.ToString();
        }

        private TypeConverter m_TypeConverter;
    }
}
