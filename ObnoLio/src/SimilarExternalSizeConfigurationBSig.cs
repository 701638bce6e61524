/*
 * Configures a size similarity comparison against a given Signature, or a part's Signature, using
 * a fixed set of eleven criterion indices and the normalised flag passed in. Init runs before
 * those two fields are stored.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for SimilarExternalSizeConfigurationBSig.
	/// </summary>
	[Serializable()]
	[DataContract]
	public class SimilarExternalSizeConfigurationBSig : SimilarityConfigurationBSig
	{

		public SimilarExternalSizeConfigurationBSig(Part comparePart, bool inUseNormalised) :
			this(comparePart.Signature, inUseNormalised)
		{}

		public SimilarExternalSizeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
			Init();

			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}
	

		private void Init()
		{
			_criteriaIndicesToUse = new int[] 
				{
					4,
					5,
					6,
					11,
					13,
					14,
					15,
					16,
					17,
					23,
					27
				};
		}
	}
}
