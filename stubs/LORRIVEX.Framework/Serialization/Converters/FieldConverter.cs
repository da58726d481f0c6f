using System;
using System.ComponentModel;
using System.Globalization;

namespace LORRIVEX.Framework.Serialization.Converters
{
    /// <summary>
    /// Converts a cell's text to a field's type and a field's value to text, in a culture.
    /// </summary>
    public class FieldConverter
    {
        public virtual object ConvertFromString(string text, Type type, CultureInfo culture)
        {
            return TypeDescriptor.GetConverter(type).ConvertFromString(null, culture, text.Trim());
        }

        public virtual string ConvertToString(object value, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, culture) : TypeDescriptor.GetConverter(value).ConvertToString(null, culture, value);
        }
    }
}
