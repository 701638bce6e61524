using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// A shape signature: one value per criterion, raw and normalised over a shape store.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(BasicSignature))]
    public abstract class Signature
    {
        [DataMember]
        public double[] criteriaValues = new double[0];

        [DataMember]
        public double[] criteriaValuesNormalised = new double[0];

        /// <summary>
        /// Criterion i, normalised or raw.
        /// </summary>
        public double this[bool normalised, int i]
        {
            get { return normalised ? criteriaValuesNormalised[i] : criteriaValues[i]; }
        }
    }
}
