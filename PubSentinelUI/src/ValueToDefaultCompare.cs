/*
 * When enabled, fails whenever the text differs from DefaultValue and reports that the value was
 * updated; identical text passes.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class ValueToDefaultCompare : ValidationRule
    {
        #region ValidationRule Members
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Write-only and null until set; any non-null string compares greater than null, so an
        /// enabled rule then fails for every value.
        /// </summary>
        private string m_defaultValue;

        public string DefaultValue
        {
            set { m_defaultValue = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            if (IsEnabled == true)
            {
                // CompareTo is culture-sensitive, so 0 means equal under the current culture's
                // comparison rules.
                if ((value.ToString().CompareTo(m_defaultValue) != 0))
                {
                    return new ValidationResult(false, Resources.ValueToDefaultCompare_The_value_is_updated);
                }
            }

            return new ValidationResult(true, null);

        }
        #endregion
    }
}
