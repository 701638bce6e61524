using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    [Serializable]
    [DataContract]
    /// <summary>
    /// Direction (stored as floats) of a face normal.
    /// </summary>
    public struct UnitFaceNormal
    {
        // Characteristic unit normal of a face.
        // This is a three dimensional unit vector, which is stored in a
        // Cartesian coordinate system. So, as well as being a unit vector
        // the sum of the squares of the x, y and z components should also be one.

        [DataMember] public float Dx;
        [DataMember] public float Dy;
        [DataMember] public float Dz;

        public UnitFaceNormal(float dx, float dy, float dz)
        {
            Dx = dx;
            Dy = dy;
            Dz = dz;


            // Every constructor normalises, so only direction survives: (3, 0, 4) becomes (0.6, 0,
            // 0.8).
            Normalise();
        }

        public UnitFaceNormal(UnitFaceNormal faceNormalToCopy)
        {
            Dx = faceNormalToCopy.Dx;
            Dy = faceNormalToCopy.Dy;
            Dz = faceNormalToCopy.Dz;

            // Copying a unit vector normalises it again, which changes it only by float rounding.
            Normalise();
        }

        public UnitFaceNormal Clone()
        {
            UnitFaceNormal ufn = new UnitFaceNormal(this);
            return ufn;
        }


        /// <summary>
        /// Normalises the face normal, reducing it to a unit vector.
        /// </summary>
        private void Normalise()
        {
            // A zero vector gives magnitude 0, and 0/0 turns every component into NaN. Fields
            // written directly are not renormalised.
            float magnitude = (float)Math.Sqrt(Dx * Dx + Dy * Dy + Dz * Dz);
            Dx = Dx / magnitude;
            Dy = Dy / magnitude;
            Dz = Dz / magnitude;
        }
    }
}
