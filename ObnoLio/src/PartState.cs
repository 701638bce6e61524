namespace ObnoLio
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Marked both Serializable and DataContract, and every member carries EnumMember, so the
    /// values can cross the service boundary. A new state needs EnumMember too, or it cannot be
    /// serialized.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum PartState
    {
        /// <summary>
        /// This Part has had its data loaded/generated from its input file and is stored 
        /// in local memory in an instance of Part.
        /// </summary>
        [EnumMember] LocallyCached,

        /// <summary>
        /// This Part has had its data loaded/generated from its input file and is stored 
        /// in shared memory in an instance of Part.
        /// </summary>
        [EnumMember] GloballyCached,

        /// <summary>
        /// This Part has had its data loaded/generated from its input file and has been
        /// stored internally on the disk (usually in a PartsStore) for future retrieval.
        /// </summary>
        [EnumMember] InternallyStored
    }
}
