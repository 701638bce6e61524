using System;
using System.Windows.Controls;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    /// <summary>
    /// When enabled, parses the text as an integer and requires it to lie between Min and Max and
    /// not be negative. A parse error becomes a failure carrying the exception message.
    /// </summary>
    public class IntRangeRule : ValidationRule
    {
        #region ValidationRule Members
        public int Min { get; set; }
        public int Max { get; set; }
        public bool IsEnabled { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int intValue = 0;

            if (IsEnabled == true)
            {
                try
                {
                    // Empty text skips parsing and is checked as 0.
                    if (((string)value).Length > 0)
                    {
                        intValue = Int32.Parse((String)value);
                    }
                }
                catch (Exception e)
                {
                    return new ValidationResult(false, String.Format("{0} {1}", Resources.Illegal_characters_or, e.Message));
                }

                // Example with Min 1 and Max 100: "0" and "" fail, "50" passes, "-5" fails the
                // range check, and "1.5" fails earlier in Int32.Parse.
                if (intValue < Min || intValue > Max || intValue < 0)
                {
                    return new ValidationResult(false, String.Format("{0}: {1}-{2}.", Resources.IntRangeRule_Please_enter_a_positive_integer_value_in_the_range, Min, Max));
                }
            }

            return new ValidationResult(true, null);
        }

        #endregion
    }
}
