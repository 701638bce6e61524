/*
 * When IsEnabled is true, rejects null and any value whose text has no case-insensitive match of
 * Pattern, returning a localized message; when disabled, every value passes.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class EmailRule : ValidationRule
    {
        #region ValidationRule Members
        public bool IsEnabled { get; set; }

        private string m_pattern;
        private Regex m_regex;

        public string Pattern
        {
            get { return m_pattern; }
            set 
            { 
                m_pattern = value;
                // The regex is rebuilt on each assignment, so Pattern must be set before Validate
                // runs with the rule enabled.
                m_regex = new Regex(m_pattern, RegexOptions.IgnoreCase);
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if( IsEnabled == true )
            {
                // Match succeeds on a hit anywhere in the text unless the pattern itself is
                // anchored.
                if (value == null || !m_regex.Match(value.ToString()).Success)
                {
                    return new ValidationResult(false, Resources.EmailRule_The_value_is_not_a_valid_EMail_address);
                }
            }

            return new ValidationResult(true, null);
        }
        #endregion
    }
}
