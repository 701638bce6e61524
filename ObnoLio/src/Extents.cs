using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Record for maximum and minimum values otf x, y and z and overall extents.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct Extents
    {
        [DataMember] public float MinX;
        [DataMember] public float MaxX;
        [DataMember] public float XLength;

        [DataMember] public float MinY;
        [DataMember] public float MaxY;
        [DataMember] public float YLength;

        [DataMember] public float MinZ;
        [DataMember] public float MaxZ;
        [DataMember] public float ZLength;

        [DataMember] public float MaxLength;

        /// <summary>
        /// Constructor for Extents.
        /// </summary>
        /// <param name="inMinX"></param>
        /// <param name="inMaxX"></param>
        /// <param name="inXLength"></param>
        /// <param name="inMinY"></param>
        /// <param name="inMaxY"></param>
        /// <param name="inYLength"></param>
        /// <param name="inMinZ"></param>
        /// <param name="inMaxZ"></param>
        /// <param name="inZLength"></param>
        /// <param name="inMaxLength"></param>
        public Extents(float inMinX, float inMaxX, float inXLength, float inMinY, float inMaxY, float inYLength, float inMinZ,
            float inMaxZ, float inZLength, float inMaxLength)
        {
            // Lengths are stored as given, not computed from the minimum and maximum, so callers
            // keep them consistent: MinX -1 and MaxX 3 need XLength 4.
            MinX = inMinX;
            MaxX = inMaxX;
            XLength = inXLength;

            MinY = inMinY;
            MaxY = inMaxY;
            YLength = inYLength;

            MinZ = inMinZ;
            MaxZ = inMaxZ;
            ZLength = inZLength;

            MaxLength = inMaxLength;
        }

        /// <summary>
        /// Copy constructor for Extents.
        /// </summary>
        /// <param name="extentsToCopy"></param>
        public Extents(Extents extentsToCopy)
        {
            // Copies all ten fields, the same result plain struct assignment would give.
            MinX = extentsToCopy.MinX;
            MaxX = extentsToCopy.MaxX;
            XLength = extentsToCopy.XLength;

            MinY = extentsToCopy.MinY;
            MaxY = extentsToCopy.MaxY;
            YLength = extentsToCopy.YLength;

            MinZ = extentsToCopy.MinZ;
            MaxZ = extentsToCopy.MaxZ;
            ZLength = extentsToCopy.ZLength;

            MaxLength = extentsToCopy.MaxLength;
        }

        /// <summary>
        /// Clone method for Extents.
        /// </summary>
        /// <returns></returns>
        public Extents Clone()
        {
            Extents pf = new Extents(this);
            return pf;
        }

        /// <summary>
        /// Minimums start at positive infinity and maximums at negative infinity, so the first
        /// point compared against them replaces both. After a reset, taking Math.Min and Math.Max
        /// with x = 2 gives MinX = MaxX = 2. Lengths and MaxLength go to zero and are not derived
        /// from these bounds here.
        /// </summary>
        public void Reset()
        {
            MinX = float.PositiveInfinity;
            MaxX = float.NegativeInfinity;
            XLength = 0f;

            MinY = float.PositiveInfinity;
            MaxY = float.NegativeInfinity;
            YLength = 0f;

            MinZ = float.PositiveInfinity;
            MaxZ = float.NegativeInfinity;
            ZLength = 0f;

            MaxLength = 0f;
        }
    }
}
