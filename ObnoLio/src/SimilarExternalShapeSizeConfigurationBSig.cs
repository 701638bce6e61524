using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// This class is a type of probe that is build to determine a range of similar parts based on simular bounding box size
    /// This probe is different from the probe determiningExternalShapeSizeCriteria in that it uses indices 1,4,5... in its probe vector
    /// </summary>
    [DataContract]
    [Serializable()]
    public class SimilarExternalShapeSizeConfigurationBSig : SimilarityConfigurationBSig
    {
        /// <summary>
        /// A Constructor that generates a signature based on a part
        /// </summary>
        /// <param name="comparePart">the part for which a configration should be generated</param>
        /// <param name="inUseNormalised">A flag that determines wheather the configuration should use the normalised version of the criteria or not.</param>
        public SimilarExternalShapeSizeConfigurationBSig(Part comparePart, Boolean inUseNormalised)
            : this(comparePart.Signature, inUseNormalised)
        {
        }

        /// <summary>
        /// A Constructor that uses a signature outright
        /// </summary>
        /// <param name="inCompareSignature">The signature from which the configuration should be made</param>
        /// <param name="inUseNormalised">A flag that determines wheather the configuration should use the normalised version of the criteria or not.</param>
        public SimilarExternalShapeSizeConfigurationBSig(Signature inCompareSignature, Boolean inUseNormalised)
        {
            // Init runs first so that the index set is in place before the signature and flag are
            // stored.
            Init();

            _compareSignature = inCompareSignature;
            _useNormalised = inUseNormalised;
        }

        /// <summary>
        /// This method sets the vector indices that should be used for the configuration
        /// </summary>
        private void Init()
        {
            // These are the positions in the signature vector that this probe compares. Changing
            // them changes which parts count as similar by size.
            _criteriaIndicesToUse = new int[] { 1, 4, 5, 6, 11, 13, 14, 15, 16, 17, 23, 24, 27, 28 };
        }

    }
}
