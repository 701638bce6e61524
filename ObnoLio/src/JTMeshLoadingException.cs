/*
 * A serializable MeshLoadException subtype whose constructors only forward their arguments to the
 * base, so callers can catch it alone or as a MeshLoadException.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    [Serializable]
    public class JTMeshLoadingException : MeshLoadException
    {
        public JTMeshLoadingException()
        {
        }

        public JTMeshLoadingException(string message)
            : base(message)
        {
        }

        public JTMeshLoadingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Used by the serializer to rebuild the exception from stored data.
        /// </summary>
        public JTMeshLoadingException(
        SerializationInfo info,
        StreamingContext context)
            : base(info, context)
        {
        }
    }
}
