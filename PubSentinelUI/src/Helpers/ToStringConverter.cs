/*
 * One-way converter that shows a value's text, or the parameter's text when the value is null or
 * blank.
 */
using System;
using System.Windows.Data;

namespace PubSentinelUI.Helpers
{
    public class ToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
        {
            // Whitespace-only text also counts as empty. If the parameter is null in that case,
            // parameter.ToString() throws.
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()) == true)
                return parameter.ToString();
            else
                return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
        {
            // Bindings using this converter must be one-way.
            throw new NotImplementedException();
        }

        #endregion
    }
}
