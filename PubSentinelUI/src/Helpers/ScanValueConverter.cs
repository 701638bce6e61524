/*
 * Converts bound values to long in both directions by parsing their string form. When parsing
 * fails, Convert yields null and ConvertBack yields 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PubSentinelUI.Helpers {

    /// <summary>
    /// Allows for converting values to the proper type
    /// </summary>
    public class ScanValueConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            long tmpVal;
            // For example "42" gives 42L, while "4.2" or a null value gives null.
            return (value != null && long.TryParse(value.ToString(), out tmpVal)) ? (object)tmpVal : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            long num;
            return (value != null && long.TryParse(value.ToString(), out num)) ? (object)num : 0;
        }
    }
}
