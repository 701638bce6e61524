using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Abstract class for queries to the shape store that return a QueryResult.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class Query
    {
        protected ShapeStore shapeStoreToQuery;

        /// <summary>
        /// The base constructor leaves shapeStoreToQuery null, so a subclass must set it before Run
        /// uses it.
        /// </summary>
        protected Query()
        {
        }

        public abstract QueryResult Run();
    }
}
