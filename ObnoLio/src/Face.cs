using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace ObnoLio
{
    /// <summary>
    /// This class represents a face for a Mesh, and provides all the relevant functionality.
    /// </summary>
    [DataContract]
    [Serializable()]
    public struct Face
    {
        /// <summary>
        /// Vertex index of the first corner
        /// </summary>
        [DataMember]
        public UInt32 V0;
        
        /// <summary>
        /// Vertex index of the second corner
        /// </summary>
        [DataMember]
        public UInt32 V1;
        
        /// <summary>
        /// Vertex index of the third corner
        /// </summary>
        [DataMember]
        public UInt32 V2;
        
        /// <summary>
        /// Surface normal index (Redundancy by design to support Intel P6)
        /// </summary>
        [DataMember]
        public UInt32 Normal;

        /// <summary>
        /// Create a new Face from vertex and normal array indices for each corner
        /// </summary>
        /// <param name="v0">First vertex index</param>
        /// <param name="v1">Second vertex index</param>
        /// <param name="v2">Third vertex index</param>
        /// <param name="normal">normal number</param>
        public Face(UInt32 v0, UInt32 v1, UInt32 v2, UInt32 normal)
        {
            // Only indices are stored. They must be within the vertex array of the mesh that owns
            // this face.
            V0 = v0;
            V1 = v1;
            V2 = v2;
            Normal = normal;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="faceToCopy">The Face to be copied</param>
        public Face(Face faceToCopy)
        {
            V0 = faceToCopy.V0;
            V1 = faceToCopy.V1;
            V2 = faceToCopy.V2;
            Normal = faceToCopy.Normal;
        }

        /// <summary>
        /// A clone function to supply deep copies
        /// </summary>
        /// <returns>Deep copy of object</returns>
        public Face Clone()
        {
            // Face is a struct holding only value fields, so this copy is complete.
            Face RetFace = new Face(this);
            return RetFace;
        }
    }
}
