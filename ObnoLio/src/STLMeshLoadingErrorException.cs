/*
 * Exception for failures while loading a mesh from an STL file. Because it derives from
 * MeshLoadException, any handler for that base type also catches it.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Error specific to load attempts from STL files.
    /// </summary>
    [System.Serializable]
    public class STLMeshLoadingErrorException : MeshLoadException
    {
        public STLMeshLoadingErrorException() { }
        public STLMeshLoadingErrorException(string message) : base(message) { }
        public STLMeshLoadingErrorException(string message, System.Exception inner) : base(message, inner) { }
        /// <summary>
        /// Serialization constructor, used when the exception is rebuilt from serialized data. It
        /// adds no fields, so the base class restores everything.
        /// </summary>
        public STLMeshLoadingErrorException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

}
