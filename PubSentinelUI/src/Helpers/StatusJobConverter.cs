/*
 * Converts a job status to a bool for a check-box binding and back.
 */
using System;
using System.Windows.Data;
using pellenix.publisher.sentinel.system;

namespace PubSentinelUI.Helpers
{
    public class StatusJobConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Active gives true. Every other status, null, or a non-status value gives false.
            if (value is SentinelJobStatus && (SentinelJobStatus)value == SentinelJobStatus.Active)
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything but true maps to InActive, so a Paused status shown as unchecked comes back
            // as InActive.
            if (value is bool && (bool)value == true)
                return SentinelJobStatus.Active;
            else
                return SentinelJobStatus.InActive;
        }
    }
}
