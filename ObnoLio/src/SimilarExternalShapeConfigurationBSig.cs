/*
 * Configures a shape similarity comparison against a given Signature, or a part's Signature, using
 * a fixed set of six criterion indices and the normalised flag passed in. Init runs before those
 * two fields are stored.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for SimilarExternalShapeConfigurationBSig.
	/// </summary>
	/// 
	[Serializable()]
	[DataContract]
	public class SimilarExternalShapeConfigurationBSig : SimilarityConfigurationBSig
	{
		public SimilarExternalShapeConfigurationBSig(Part comparePart, bool inUseNormalised) :
			this(comparePart.Signature, inUseNormalised)
		{}

		public SimilarExternalShapeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
			Init();

			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}
	

		private void Init()
		{
			_criteriaIndicesToUse = new int[]{
				1,
				4,
				5,
				6,
				24,
				28
			};
		}
	}
}
