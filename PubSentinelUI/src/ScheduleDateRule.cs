/*
 * When enabled, requires the text to parse as a date no earlier than today. A parse error or an
 * earlier date fails, and the earlier-date message includes today's short date.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class ScheduleDateRule : ValidationRule
    {
        #region ValidationRule Members
        public bool IsEnabled { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            DateTime date = new DateTime();
            if (IsEnabled == true)
            {
                try
                {
                    // DateTime.Parse uses the current culture rather than the cultureInfo
                    // argument, so the accepted formats follow the thread's culture settings.
                    date = DateTime.Parse(value.ToString());
                }
                catch (Exception e)
                {
                    return new ValidationResult(false, String.Format("{0} {1}", Resources.Illegal_characters_or, e.Message));
                }

                // DateTime.Today is midnight, so any time on today's date passes, while 23:59
                // yesterday fails.
                if (date < DateTime.Today.ToLocalTime())
                {
                    return new ValidationResult(false, String.Format("{0}: {1}", Resources.ScheduleDateRule_Please_schedule_date_from_today, DateTime.Today.ToLocalTime().ToShortDateString()));
                }

            }

            return new ValidationResult(true, null);
        }
        #endregion
    }
}
