/*
 * Adds two paging numbers to the duplicate query and stores them as given, with no check on sign
 * or range.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// A duplicate finder query that asks for GroupCount duplicate groups from StartGroup on.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PartialDuplicateFinderQuery : DuplicateFinderQuery
    {
        private int startGroup;
        private int groupCount;

        public PartialDuplicateFinderQuery(SimilarityConfiguration inSimilarityConfiguration, double inSimilarityProportion, int inStartGroup, int inGroupCount)
            : base(inSimilarityConfiguration, inSimilarityProportion)
        {
            startGroup = inStartGroup;
            groupCount = inGroupCount;
        }

        /// <summary>
        /// The base class is a data contract too, so its configuration and proportion are
        /// serialized along with these two members.
        /// </summary>
        [DataMember]
        public int StartGroup
        {
            get { return startGroup; }
            set { startGroup = value; }
        }

        [DataMember]
        public int GroupCount
        {
            get { return groupCount; }
            set { groupCount = value; }
        }
    }
}
