/*
 * When enabled, rejects empty text and text with no case-insensitive match of Pattern, returning a
 * localized message.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class RegularStringRule : ValidationRule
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
                // Compiled on assignment, so Pattern must be set before an enabled Validate call.
                m_regex = new Regex(m_pattern, RegexOptions.IgnoreCase);
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (IsEnabled == true)
            {
                // The empty check runs first, so empty text fails even if Pattern could match it.
                if (value.ToString().Length <= 0 || !m_regex.Match(value.ToString()).Success)
                {
                    return new ValidationResult(false, Resources.RegularStringRule_Please_input_a_correct_string);
                }
            }

            return new ValidationResult(true, null);
        }
        #endregion
    }
}
