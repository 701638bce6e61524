/*
 * Validates bound text as a number in an inclusive range, rejecting text that cannot be parsed or
 * falls outside Min..Max.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using System.Windows;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class DoubleRangeRule : ValidationRule
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public bool IsEnabled { get; set; }

        /// <summary>
        /// When IsEnabled is false every value passes. Empty text counts as 0, so it passes only if
        /// 0 is in the range. Null or non-string input throws inside the try and is reported as
        /// illegal characters.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double dimension = 0;
            if (IsEnabled)
            {
                try
                {
                    if (((string)value).Length > 0)
                        dimension = Double.Parse((string)value);
                }
                catch (Exception e)
                {
                    return new ValidationResult(false,
                      string.Format("{0} {1}", Resources.Illegal_characters_or, e.Message));
                }

                // Both bounds are inclusive: with Min 0 and Max 10, "10" passes and "12.5" fails.
                if (dimension < Min || dimension > Max)
                {
                    return new ValidationResult(false,
                      string.Format("{0}: {1}-{2}.", Resources.DoubleRangeRule_Please_enter_value_in_the_range, Min, Max));
                }
            }

            return new ValidationResult(true, null);
        }
    }
}
