/*
 * One-way converter that subtracts a width, given as the binding parameter, from a bound double
 * width.
 */
using System;
using System.Windows.Data;

namespace PubSentinelUI.Helpers
{
    // converter for width of elements
    public class WidthConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
        {
            // Either input being null yields null rather than a width.
            if (value != null && parameter != null)
            {
                double width;
                // try convert to double or if not return the value
                if (double.TryParse((string)parameter, out width))
                    return ((double)value) - width;
                else
                    return value;
            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
