using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Helpers
{
    /// <summary>
    /// This call is used to convert from a set of 
    /// source string value to a display in the Matter control
    /// If the folder location value is default - it will be
    /// empty and then need to be converted to the "Default" string.
    /// </summary>
    public class DefaultPathConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] is the path and values[1] is the default-path flag. At least two values are
        /// required. The flag is parsed from its string form, so a bool or the text "True" both
        /// work.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (bool.TryParse(values[1].ToString(), out var isDefaultPath))
            {
                if (isDefaultPath)
                {
                    return Resources.Default;
                }
            }

            // When the flag does not parse, or is false, the path is shown. A null path gives
            // null.
            return values[0]==null ? null : values[0].ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
