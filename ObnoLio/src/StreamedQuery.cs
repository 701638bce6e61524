/*
 * Bundles the parameters of a streamed similarity query: the similarity configuration, how many
 * parts to stream from, how many streams and a seed. The values are fixed at construction, and the
 * properties only read them.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	//Query Parameters headed to service
	
	[Serializable()]
	[DataContract()]
	public class StreamedQuery
	{
		/// <summary>
		/// The arguments are stored as given, with no null or range checks.
		/// </summary>
		public StreamedQuery(SimilarityConfiguration inSimilarityConfiguration, 
			int inNumPartsToStreamFrom,
			int inNumStreams,
			int inSeed)
		{
			querySimilarityConfiguration = inSimilarityConfiguration;
			numPartsToStreamFrom = inNumPartsToStreamFrom;
			numStreams = inNumStreams;
			seed = inSeed;
		}
		#region Public Data Members
		public SimilarityConfiguration QuerySimilarityConfiguration
		{
			get
			{
				return querySimilarityConfiguration;
			}
		}

		public int NumPartsToStreamFrom
		{
			get
			{
				return numPartsToStreamFrom;
			}
		}
		
		public int NumStreams
		{
			get
			{
				return numStreams;
			}
		}

		public int Seed
		{
			get
			{
				return seed;
			}
		}

		#endregion
		#region Private Data Members
		SimilarityConfiguration querySimilarityConfiguration;
		int numPartsToStreamFrom;
		int numStreams;
		int seed;
		#endregion
	}	
}
