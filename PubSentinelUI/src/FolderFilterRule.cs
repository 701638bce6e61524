/*
 * When enabled, splits the text on semicolons and checks each non-blank entry against a fixed
 * lookahead pattern. It reports the first entry that does not match.
 */
using System;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class FolderFilterRule : ValidationRule
    {
        #region ValidationRule Members
        public bool IsEnabled { get; set; }

        /// <summary>
        /// This zero-width lookahead matches at a position followed by 1 to 255 characters other
        /// than newline, and it consumes nothing.
        /// </summary>
        private string m_pattern = @"(?=.{1,255})";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if( IsEnabled )
            {
                // Throws if value is null, since ToString is called directly.
                string[] strings = value.ToString().Split(';');

                Regex regex = new Regex(m_pattern);

                foreach (string s in strings)
                {
                    if (!String.IsNullOrWhiteSpace(s))
                    {
                        Match m = regex.Match(s);

                        if (!m.Success || m == Match.Empty)
                        {
                            // The message reuses the file-filter resource text and appends the
                            // failing entry.
                            return new ValidationResult(false, String.Format("{0}: {1}", Resources.FileFilterRule_Invalid_extension_format, s));
                        }
                    }
                }
            }

            return new ValidationResult(true, null);
        }
        #endregion
    }
}
