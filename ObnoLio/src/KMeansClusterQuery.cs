/*
 * Carries the parameters of a k-means clustering request as a serializable data contract: the
 * similarity configuration used to compare parts, how many parts to draw from, how many clusters
 * to form, a cap on parts per cluster and a random seed. The DataContractSerializer reads and
 * writes it through the public properties, not the fields. The KnownType attributes let the
 * configuration travel as a BasicSignature or SimilarShapeConfigurationBSig instance.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(BasicSignature))]
    [KnownType(typeof(SimilarShapeConfigurationBSig))]
    public class KMeansClusterQuery
    {
        SimilarityConfiguration querySimilarityConfiguration;
        int numClusters;
        int maxNumPartsInCluster;
        int numPartsToClusterFrom;
        int seed;

        /// <summary>
        /// The argument order differs from the field order: the number of parts to cluster from
        /// comes before the number of clusters.
        /// </summary>
        public KMeansClusterQuery(SimilarityConfiguration inSimilarityConfiguration, int inNumPartsToClusterFrom, int inNumClusters, int inMaxNumPartsInCluster, int inSeed)
        {
            querySimilarityConfiguration = inSimilarityConfiguration;
            numClusters = inNumClusters;
            numPartsToClusterFrom = inNumPartsToClusterFrom;
            maxNumPartsInCluster = inMaxNumPartsInCluster;
            seed = inSeed;
        }

        [DataMember]
        public SimilarityConfiguration QuerySimilarityConfiguration
        {
            get { return querySimilarityConfiguration; }
            set { querySimilarityConfiguration = value; }
        }

        [DataMember]
        public int NumClusters
        {
            get { return numClusters; }
            set { numClusters = value; }
        }

        [DataMember]
        public int NumPartsToClusterFrom
        {
            get { return numPartsToClusterFrom; }
            set { numPartsToClusterFrom = value; }
        }

        [DataMember]
        public int MaxNumPartsInCluster
        {
            get { return maxNumPartsInCluster; }
            set { maxNumPartsInCluster = value; }
        }

        [DataMember]
        public int Seed
        {
            get { return seed; }
            set { seed = value; }
        }        
    }
}
