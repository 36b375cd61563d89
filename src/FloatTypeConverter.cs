/*
 * Turns float values into display names from a fixed table of name and value pairs. The table is
 * filled either by parsing "name=value" strings through FloatUtil or from two parallel arrays.
 * Conversion goes only from float to string, and a value missing from the table shows as an empty
 * string.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace Home.Editors
{
    public class FloatTypeConverter : TypeConverter
    {
        public FloatTypeConverter()
        {
        }

        public FloatTypeConverter(string[] names)
        {
            DefineEnum(names);
        }

        public FloatTypeConverter(string[] names, float[] values)
        {
            DefineEnum(names, values);
        }

        public void DefineEnum(string[] names)
        {
            // Example: {"Half=0.5", "1"} gives names {"Half", "1"} and values {0.5, 1}.
            FloatUtil.ParseEnumDefinitions(names, out m_names, out m_values);
        }
        public void DefineEnum(string[] names, float[] values)
        {
            if (names == null || values == null || names.Length != values.Length)
                throw new ArgumentException("names and/or values null, or of unequal length");
            m_names = names;
            m_values = values;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return false;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value,
            Type destType)
        {
            if (value is float && destType == typeof(string))
            {
                float floatVal = (float)value;

                // Comparison is exact float equality; when two entries share a value, the first
                // matching name wins.
                for (int i = 0; i < m_values.Length; i++)
                    if (floatVal == m_values[i])
                        return m_names[i];
                return string.Empty;
            }
            // A non-float value, or any destination type other than string, falls through to the
            // base converter.
            return base.ConvertTo(context, culture, value, destType);
        }

        /// <summary>
        /// These arrays stay empty until DefineEnum runs, so a converter built with no arguments
        /// turns every float into an empty string.
        /// </summary>
        private string[] m_names = { };
        private float[] m_values = { };
    }
}
