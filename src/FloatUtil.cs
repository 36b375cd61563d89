/*
 * Parses definitions of the form name or name=value into parallel name and float arrays, index for
 * index. Values are read in the invariant culture, so "0.5" parses the same under every locale.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Home.Editors
{
    public class FloatUtil
    {
        /// <summary>
        /// Parses a list of name + value pairs, where the value is optional. Name and value are
        /// seperated by a '='.</summary>
        public static void ParseEnumDefinitions(string[] enumDefinitions, out string[] names, out float[] values)
        {
            names = new string[enumDefinitions.Length];
            values = new float[enumDefinitions.Length];
            float val = 0;
        
            for (int i = 0; i < enumDefinitions.Length; i++)
            {
                // For "Big=10" the name is "Big" and the value 10. For "3" the name is "3" and the
                // value 3. An entry with no '=' must itself be a number, or float.Parse throws,
                // and any text after a second '=' is ignored.
                string[] s = enumDefinitions[i].Split('=');
                names[i] = s[0];
                if (s.Length > 1)
                    val = float.Parse(s[1], CultureInfo.InvariantCulture);
                else
                    val = float.Parse(s[0], CultureInfo.InvariantCulture);
                values[i] = val;
           }
        }
        /// <summary>
        /// Parses exactly as ParseEnumDefinitions does: each value comes from the entry's own text,
        /// not from its position in the array.
        /// </summary>
        public static void ParseFlagDefinitions(string[] flagDefinitions, out string[] names, out float[] values)
        {
            names = new string[flagDefinitions.Length];
            values = new float[flagDefinitions.Length];
            float flagVal = 1;

            for (int i = 0; i < flagDefinitions.Length; i++)
            {
                string[] s = flagDefinitions[i].Split('=');
                names[i] = s[0];
                if (s.Length > 1)
                    flagVal = float.Parse(s[1], CultureInfo.InvariantCulture);
                else
                    flagVal = float.Parse(s[0], CultureInfo.InvariantCulture);
                values[i] = flagVal;
            }
        }
    }
}
