/*
 * A XAML value converter that turns a binding's collection of validation errors into one message,
 * joining each error's text with newlines.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace PubSentinelUI.Helpers
{
    [ValueConversion(typeof(ReadOnlyObservableCollection<ValidationError>), typeof(string))]
    public class ErrorsToMessageConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Being a MarkupExtension lets XAML use the converter inline, and each use gets a new
        /// instance.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new ErrorsToMessageConverter();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var errors = value as ReadOnlyObservableCollection<ValidationError>;
            if (errors == null)
            {
                return string.Empty;
            }

            // ErrorContent that is not a string becomes null, which string.Join writes as an empty
            // line. Input that is not an error collection gives an empty string.
            return string.Join("\n", (from e in errors select e.ErrorContent as string).ToArray());
        }

        public object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way only; converting back throws.
            throw new NotSupportedException();
        }
    }
}
