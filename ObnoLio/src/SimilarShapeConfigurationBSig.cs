/*
 * Configures a shape similarity comparison against a given Signature, or a part's Signature, using
 * a fixed set of ten criterion indices and the normalised flag. The parameterless constructor
 * skips Init, leaving those fields as the base class sets them.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for SimilarShapeConfigurationBSig.
	/// </summary>
	/// 
	[Serializable()]
	[DataContract]
	public class SimilarShapeConfigurationBSig : SimilarityConfigurationBSig
	{
		public SimilarShapeConfigurationBSig()
		{
		}
		
		public SimilarShapeConfigurationBSig(Part comparePart, bool inUseNormalised) :
			this(comparePart.Signature, inUseNormalised)
		{}
		

		public SimilarShapeConfigurationBSig(Signature inCompareSignature, bool inUseNormalised)
		{
			Init();

			_compareSignature = inCompareSignature;
			_useNormalised = inUseNormalised;
		}
	

		private void Init()
		{
			_criteriaIndicesToUse = new int[]
				{
					0,
					1,
					2,
					3,
					4,
					5,
					6,
					22,
					24,
					28
				};
		}

	}
}
