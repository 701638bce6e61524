/*
 * Holds a query result split into clusters of parts plus the parts left outside every cluster,
 * both kept as ArrayLists for data-contract serialisation.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace ObnoLio
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Part))]
    [KnownType(typeof(ArrayList))]
    public class ClusteredQueryResult : QueryResult
    {
        private ArrayList clusters; // list of lists
        private ArrayList unclusteredPartsList;

        public ClusteredQueryResult(ArrayList inClusters, ArrayList inUnclusteredPartsList)
        {
            // Clone is shallow: later changes to the caller's outer lists don't show here, but the
            // elements themselves are shared.
            clusters = (ArrayList)inClusters.Clone();
            unclusteredPartsList = (ArrayList)inUnclusteredPartsList.Clone();
        }

        [DataMember]
        public ArrayList Clusters
        {
            get { return clusters; }
            // Unlike the constructor, the setters store the given list itself, so the caller and
            // this result share it.
            set { clusters = value; }
        }

        [DataMember]
        public ArrayList UnclusteredPartsList
        {
            get { return unclusteredPartsList; }
            set { unclusteredPartsList = value; }
        }

    }
}
