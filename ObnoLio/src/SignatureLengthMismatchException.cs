/*
 * Exception for signatures of different lengths used together. It derives from
 * ApplicationException and offers the four standard exception constructors, so it can be thrown
 * with or without a message and an inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Error raised when signatures of different lengths are used together.
    /// </summary>
    [System.Serializable]
    public class SignatureLengthMismatchException : System.ApplicationException
    {
        public SignatureLengthMismatchException() { }
        public SignatureLengthMismatchException(string message) : base(message) { }
        public SignatureLengthMismatchException(string message, System.Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo. It adds no fields, so the base class
        /// restores the message and the inner exception.
        /// </summary>
        public SignatureLengthMismatchException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
    
}
