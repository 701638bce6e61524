/*
 * Similarity configuration that compares parts against a reference signature using every criterion
 * index from 0 to 29.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable]
	[DataContract]
	public class SimilarAllCriteriaConfigurationBSig : SimilarityConfigurationBSig
	{
		/// <summary>
		/// Forwards the part's Signature to the other constructor.
		/// </summary>
		public SimilarAllCriteriaConfigurationBSig(Part comparePart, bool inUseNormalised) :
			this(comparePart.Signature, inUseNormalised)
        {
        }
		public SimilarAllCriteriaConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
            this.Init();
			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}

		private void Init()
		{
			// Lists all 30 indices, so no criterion is left out.
			_criteriaIndicesToUse = new int[] { 
			0,1,2,3,4,5,6,7,8,9, 
			10,11,12,13,14,15,16,17,18,19,
			20,21,22,23,24,25,26,27,28,29};
		}
	}
}
