/*
 * Sets up a signature similarity comparison limited to a fixed subset of criterion indices,
 * storing the signature to compare against and whether normalised values are used.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable]
	[DataContract]
	public class SimilarCrossSectionShapeSizeConfigurationBSig : SimilarityConfigurationBSig
	{
		public SimilarCrossSectionShapeSizeConfigurationBSig(Part comparePart, bool inUseNormalised) :
			this(comparePart.Signature, inUseNormalised)
        {
        }
		public SimilarCrossSectionShapeSizeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
            this.Init();
			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}

		private void Init()
		{
			// Only these seventeen criterion indices take part in the comparison.
			_criteriaIndicesToUse = new int[] { 
			2,3,4,5,6,
			10,11,12,13,14,15,
			16,
			17,
			21,
			23,
			25, 
			27, 
			};
		}
	}
}
