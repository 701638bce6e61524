/*
 * Holds the settings for a query that combines a similarity configuration with two pairs of
 * clustering counts and a seed. It stores them without checking or using them. Each field is
 * exposed as a DataMember property so the whole object can travel through data-contract
 * serialization, and the KnownType list names the configuration classes the serializer may meet.
 */
using System;
using System.Runtime.Serialization;
namespace ObnoLio
{
	/// <summary>
	/// Describes a combined Query
	/// </summary>
	[Serializable()]
	[DataContract()]
	[KnownType(typeof(BasicSignature))]
	[KnownType(typeof(SimilarAllCriteriaConfigurationBSig))]
	[KnownType(typeof(SimilarCrossSectionShapeConfigurationBSig))]
	[KnownType(typeof(SimilarCrossSectionShapeSizeConfigurationBSig))]
	[KnownType(typeof(SimilarExternalShapeConfigurationBSig))]
	[KnownType(typeof(SimilarExternalShapeSizeConfigurationBSig))]
	[KnownType(typeof(SimilarExternalSizeConfigurationBSig))]

	[KnownType(typeof(SimilarShapeConfigurationBSig))]
	[KnownType(typeof(SimilarSizeConfigurationBSig))]
	[KnownType(typeof(SimilarSizeAndShapeConfigurationBSig))]
	public class SimilarityAndClusteredQuery
	{
		/// <summary>
		/// Typed as the base SimilarityConfiguration; the class's KnownType list is what lets
		/// data-contract deserialization rebuild one of the listed subclasses in this field.
		/// </summary>
		SimilarityConfiguration _querySimilarityConfiguration;
		int _numSimilar;
		int _numPartsToClusterFrom1;
		int _numClusters1;
		int _numPartsToClusterFrom2;
		int _numClusters2;
		int _seed;

		/// <summary>
		/// Leaves the configuration null and every count and the seed at 0 until the properties are
		/// set.
		/// </summary>
		public SimilarityAndClusteredQuery() { }

		/// <summary>
		/// Stores each argument as given with no range check, so a null configuration or negative
		/// counts are kept unchanged.
		/// </summary>
		public SimilarityAndClusteredQuery(SimilarityConfiguration inSimilarityConfiguration, int inNumSimilar, int inNumPartsToClusterFrom1, int inNumClusters1, int inNumPartsToClusterFrom2, int inNumClusters2, int inSeed)
		{
			_querySimilarityConfiguration = inSimilarityConfiguration;
			_numSimilar = inNumSimilar;
			_numPartsToClusterFrom1 = inNumPartsToClusterFrom1;
			_numClusters1 = inNumClusters1;
			_numPartsToClusterFrom2 = inNumPartsToClusterFrom2;
			_numClusters2 = inNumClusters2;
			_seed = inSeed;
		}

		[DataMember()]
		public SimilarityConfiguration querySimilarityConfiguration
		{
			get { return _querySimilarityConfiguration; }
			set { _querySimilarityConfiguration = value;}
		}

		[DataMember()]
		public int numSimilar
		{
			get { return _numSimilar; }
			set { _numSimilar = value; }
		}

		[DataMember()]
		public int numPartsToClusterFrom1
		{
			get { return _numPartsToClusterFrom1; }
			set { _numPartsToClusterFrom1 = value; }
		}
		
		[DataMember()]
		public int numClusters1
		{
			get { return _numClusters1; }
			set { _numClusters1 = value; }
		}
	
		[DataMember()]
		public int numPartsToClusterFrom2
		{
			get { return _numPartsToClusterFrom2; }
			set { _numPartsToClusterFrom2 = value; }
		}
		
		[DataMember()]
		public int numClusters2
		{
			get { return _numClusters2; }
			set { _numClusters2 = value; }
		}

		[DataMember()]
		public int seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
	}
}
