/*
 * Exception that records the name of a part file that failed to load, with an optional message.
 */
using System;

namespace ObnoLio
{
    /// <summary>
    /// Summary description for PartLoadException.
    /// </summary>
    public class PartLoadException : ApplicationException
    {
        private string fileName_ = "";

        public string FileName
        {
            get { return fileName_; }
        }

        private string message_ = "";
        /// <summary>
        /// Returns only the stored message, so an instance built without one reports an empty
        /// Message instead of the base class default.
        /// </summary>
        public override string Message
        {
            get { return message_; }
        }

        public PartLoadException()
        {
        }

        public PartLoadException(string fileName)
        {
            fileName_ = fileName;
        }

        public PartLoadException(string fileName, string message)
            : base(message)
        {
            fileName_ = fileName;
            message_ = message;
        }
    }
}
