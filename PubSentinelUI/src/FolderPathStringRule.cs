/*
 * When enabled, checks the length of a folder path string against MinLength and MaxLength. If
 * IsCheckExist is set, it also requires a directory to exist at that path. Exceptions while
 * reading the value become failures carrying the exception's message.
 */
using System;
using System.Windows.Controls;
using System.IO;
using System.Globalization;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public class FolderPathStringRule : ValidationRule
    {
        #region ValidationRule Members
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        private bool m_isExist = true;
        public bool IsCheckExist { get; set; }

        public bool IsEnabled { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int length = 0;
            // Reset on each call so a missing-folder result from an earlier call does not carry
            // over.
            m_isExist = true;

            if (IsEnabled == true)
            {
                // A null or non-string value throws at the cast or at Length, and the catch
                // reports it as a failure.
                try
                {
                    //get the length
                    if (((string)value).Length > 0)
                    {
                        length = value.ToString().Length;
                        // Existence is checked only for non-empty text; empty input keeps length 0
                        // and is judged by MinLength alone.
                        if (IsCheckExist == true)
                        {
                            m_isExist = Directory.Exists((string)value);
                        }
                    }
                }
                catch (Exception e)
                {
                    return new ValidationResult(false, String.Format("{0} {1}", Resources.Incorrect_path_or, e.Message));
                }

                // Example with MinLength 3 and MaxLength 200: "C:" fails because 2 < 3, and a path
                // of valid length to a folder that does not exist fails with the same range
                // message.
                if (length < MinLength || length > MaxLength || m_isExist == false)
                {
                    return new ValidationResult(false, String.Format("{0}: {1}-{2}.", Resources.FolderPathStringRule_Please_enter_correct_path_to_the_required_folder, MinLength, MaxLength));
                }
            }

            return new ValidationResult(true, null);
        }
        #endregion
    }
}
