/*
 * Declares an attached string property, HelpString, that can be set on any DependencyObject. The
 * static get and set accessors are the ones WPF needs in order to use the property from XAML.
 */
using System.Windows;

namespace PubSentinelUI.Helpers
{
    static class HelpProvider
    {
        public static readonly DependencyProperty HelpStringProperty =
                DependencyProperty.RegisterAttached("HelpString", typeof(string), typeof(HelpProvider));

        public static string GetHelpString(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpStringProperty);
        }

        public static void SetHelpString(DependencyObject obj, string value)
        {
            obj.SetValue(HelpStringProperty, value);
        }
    }
}
