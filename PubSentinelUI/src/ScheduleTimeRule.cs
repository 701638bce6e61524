/*
 * When enabled, accepts only text that TimeSpan.Parse can read, for example "14:30", and discards
 * the parsed value. Any exception is returned as the failure message.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class ScheduleTimeRule : ValidationRule
    {
        #region ValidationRule Members
        public bool IsEnabled { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if( IsEnabled )
            {
                try
                {
                    TimeSpan.Parse(value.ToString());
                }
                catch (Exception e)
                {
                    return new ValidationResult(false, String.Format("{0} {1}", Resources.Illegal_characters_or, e.Message));
                }
            }

            return new ValidationResult(true, null);
        }
        #endregion
    }
}
