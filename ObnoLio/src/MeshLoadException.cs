/*
 * Exception type derived from ApplicationException, with the usual constructors for no message, a
 * message, or a message plus inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable]
	public class MeshLoadException : ApplicationException
	{
		public MeshLoadException() { }
		public MeshLoadException(string message) : base(message)
		{
		}
		public MeshLoadException(string message, Exception inner) : base(message, inner)
		{
		}
		/// <summary>
		/// Used when a serialized instance is rebuilt.
		/// </summary>
		public MeshLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
