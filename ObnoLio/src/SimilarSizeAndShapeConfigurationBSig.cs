/*
 * Sets up a similarity comparison against one signature, limiting the compared criteria to a fixed
 * subset of indices and recording whether normalised values are used.
 */
using System;
using System.Runtime.Serialization;


namespace ObnoLio
{
	[Serializable()]
	[DataContract()]
	[KnownType(typeof(System.Collections.ArrayList))]
	[KnownType(typeof(Part))]
	public class SimilarSizeAndShapeConfigurationBSig : SimilarityConfigurationBSig
	{
		/// <summary>
		/// comparePart must not be null; its signature is read before the other constructor runs.
		/// </summary>
		public SimilarSizeAndShapeConfigurationBSig(Part comparePart, bool inUseNormalised)
			: this(comparePart.Signature, inUseNormalised)
		{
		}

		public SimilarSizeAndShapeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
			Init();
			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}

		private void Init()
		{
			// Twenty-three indices are kept: 7 to 9 and 18 to 20 are left out, and none above 28
			// is used.
			_criteriaIndicesToUse = new int[] { 0, 1, 2, 3, 4, 5, 6,
											 10, 11, 12,
											 13, 14, 15,
											 16, 17, 21, 22, 23,
											 24, 25, 26, 27, 28 };

		}
	}
}
