using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Plain value type, so assignment and Clone both copy the three floats.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct Vertex
    {
        /// <summary>
        /// Constructor. Creates a single vertex initialized with domain coordinates.
        /// </summary>
        /// <param name="x">x domain coordinate</param>
        /// <param name="y">y domain coordinate</param>
        /// <param name="z">z domain coordinate</param>
        public Vertex(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="vertexToCopy"></param>
        public Vertex(Vertex vertexToCopy)
        {
            X = vertexToCopy.X;
            Y = vertexToCopy.Y;
            Z = vertexToCopy.Z;
        }

        /// <summary>
        /// Returns a new Vertex that is a deep copy of the current instance.
        /// </summary>
        public Vertex Clone()
        {            
            Vertex vertex = new Vertex(this);            
            return vertex;            
        }

        /// <summary>
        /// Stores X ordinate value.
        /// </summary>
        [DataMember]
        public float X;

        /// <summary>
        /// Stores Y ordinate value.
        /// </summary>
        [DataMember]
        public float Y;

        /// <summary>
        /// Stores Z ordinate value.
        /// </summary>
        [DataMember]
        public float Z;
    }    
}
