/*
 * When enabled, splits the text on semicolons and checks each non-blank entry against Pattern. It
 * fails on the first entry with no match and names that entry in the message.
 */
using System;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class FileFilterRule : ValidationRule
    {
        #region ValidationRule Members
        public bool IsEnabled { get; set; }

        private Regex m_regex;
        private string m_pattern;

        public string Pattern
        {
            get { return m_pattern; }
            set 
            {
                m_pattern = value;
                m_regex = new Regex(m_pattern, RegexOptions.IgnoreCase);
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if( IsEnabled )
            {
                // Example: "*.txt;;*.doc" yields three entries, and the empty middle one is
                // skipped by the blank check below.
                string[] strings = value.ToString().Split(';');

                // Built from Pattern on every call without IgnoreCase, so matching here is
                // case-sensitive.
                Regex regex = new Regex(Pattern);

                // Entries are tested in order and checking stops at the first failure, so only
                // that entry is reported.
                foreach (string s in strings)
                {
                    if (!String.IsNullOrWhiteSpace(s))
                    {
                        Match m = regex.Match(s);

                        if (!m.Success || m == Match.Empty)
                        {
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
