/*
 * Two one-way WPF converters turn a CheckStatus value into display text or into a relative icon
 * path. Values of any other type fall back to fixed defaults.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PubSentinelUI.Assets;
using PubSentinelUI.ViewModels;

namespace PubSentinelUI
{
    public class StatusTaskConverter : IValueConverter
    {
        /// <summary>
        /// Warning has no case of its own and falls to the default, so it shows as "Not Started". A
        /// value that is not a CheckStatus shows "unknown".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
           CultureInfo culture)
        {
            if(value is CheckStatus)
            {
                switch ((CheckStatus)value)
                {
                    case CheckStatus.InProgress:
                        return "In Progress";
                    case CheckStatus.Failure:
                        return "Failed";
                    case CheckStatus.NotStarted:
                        return "Not Started";
                    case CheckStatus.Success:
                        return "Success";
                    default:
                        return "Not Started";
                }
            }
            return "unknown";
        }

        public object ConvertBack(object value, Type targetType,
           object parameter, CultureInfo culture)
        {
            // Throwing here means the converter only suits bindings that never write back to the
            // source.
            throw new System.NotSupportedException();
        }
    }

    public class StatusTaskIconSourceConverter : IValueConverter
    {
        /// <summary>
        /// Paths are relative. Warning, any unlisted status and any value that is not a CheckStatus
        /// all resolve to the warning icon.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
           CultureInfo culture)
        {
            if (value is CheckStatus)
            {
                switch ((CheckStatus)value)
                {
                    case CheckStatus.InProgress:
                        return "..\\Resources\\processing.ico";
                    case CheckStatus.Failure:
                        return "..\\Resources\\fail.ico";
                    case CheckStatus.NotStarted:
                        return "..\\Resources\\waiting.ico";
                    case CheckStatus.Success:
                        return "..\\Resources\\success.ico";
                    case CheckStatus.Warning:
                        return "..\\Resources\\warning.ico";
                }
            }
            return "..\\Resources\\warning.ico";
        }

        public object ConvertBack(object value, Type targetType,
           object parameter, CultureInfo culture)
        {
            // Like the text converter, this one cannot convert back, so two-way bindings would
            // throw.
            throw new System.NotSupportedException();
        }
    }
}
