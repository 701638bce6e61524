/*
 * Sets the base configuration's criteria to five signature criteria that are all ratios, so a
 * scaled copy of the compare part has equal values. The part constructor uses that part's
 * signature.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable]
	[DataContract]
	public class SimilarCrossSectionShapeConfigurationBSig : SimilarityConfigurationBSig
	{
		public SimilarCrossSectionShapeConfigurationBSig(Part comparePart, bool inUseNormalised) :
			this(comparePart.Signature, inUseNormalised)
		{
		}

		public SimilarCrossSectionShapeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
			this.Init();
			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}

		private void Init()
		{
			// Cross section shape (2, 3) and the proportions of the part (4 to 6).
			_criteriaIndicesToUse = new int[] { 2, 3, 4, 5, 6 };
		}
	}
}
