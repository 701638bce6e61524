using System;

namespace ObnoLio.ApplicationSupport
{
	/// <summary>
	/// Raised when the index holds as many parts as it may; IndexerQueue skips the file then.
	/// </summary>
	public class MaxNumberIndexedPartsException : Exception
	{
		public MaxNumberIndexedPartsException()
		{
		}

		public MaxNumberIndexedPartsException(string message) : base(message)
		{
		}
	}
}
