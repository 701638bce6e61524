/*
 * Carries the settings of a duplicate search, a similarity configuration and a proportion, for a
 * shape store to run; it does no searching itself. Binary and data contract serialization can both
 * carry it. The KnownType list lets a data contract serializer rebuild BasicSignature and the
 * listed concrete configurations behind the abstract-typed member.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Finds groups of parts whose criteria (those of the configuration) differ by no more than
    /// the similarity proportion.
    /// </summary>
    [Serializable]
    [DataContract]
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
    public class DuplicateFinderQuery
    {
        /// <summary>
        /// Held as the abstract base type, so a data contract serializer must be told its runtime
        /// type, as the KnownType list above does for the listed ones.
        /// </summary>
        private SimilarityConfiguration querySimilarityConfiguration;
        private double similarityProportion;

        public DuplicateFinderQuery(SimilarityConfiguration inSimilarityConfiguration, double inSimilarityProportion)
        {
            querySimilarityConfiguration = inSimilarityConfiguration;
            similarityProportion = inSimilarityProportion;
        }

        /// <summary>
        /// The contract is on the properties, so a data contract serializer fills the fields
        /// through these setters; it does not call the constructor.
        /// </summary>
        [DataMember]
        public SimilarityConfiguration QuerySimilarityConfiguration
        {
            get { return querySimilarityConfiguration; }
            set { querySimilarityConfiguration = value; }
        }

        [DataMember]
        public double SimilarityProportion
        {
            get { return similarityProportion; }
            set { similarityProportion = value; }
        }
    }
}
