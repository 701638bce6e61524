using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    [Serializable]
    [DataContract]
    /// <summary>
    /// Attribute configuration for use with a signature that does not have global features, for example
    /// a signature geneorated with feature type B.
    /// </summary>
    public class SimilarSizeConfigurationBSig : SimilarityConfigurationBSig
    {
        /// <summary>
        /// comparePart must not be null; its signature is read before the other constructor runs.
        /// </summary>
        public SimilarSizeConfigurationBSig(Part comparePart, bool inUseNormalised)
            :this(comparePart.Signature, inUseNormalised)
        {            
        }

        public SimilarSizeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
        {
            // Init runs first and sets the same fixed index list for every instance, whatever
            // signature is passed.
            Init();

            _compareSignature = inCompareSignature;
            _useNormalised = inUseNormalised;
        }

        private void Init()
        {
            _criteriaIndicesToUse = new int[] { 10, 11, 12, 13, 14, 15, 16, 17, 21, 23, 25, 27 };
        }
    }
}
