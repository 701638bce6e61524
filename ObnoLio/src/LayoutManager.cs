using System.Collections;

namespace ObnoLio
{
    /// <summary>
    /// Turns query results into layouts.
    /// </summary>
    public class LayoutManager
    {
        public LayoutManager()
        {
        }

        /// <summary>
        /// A square grid of numPartsPerAxis cells a side, as many sheets as the parts need (at
        /// least one). Grouped results are laid out group after group: similar parts, then the
        /// clusters, then the rest.
        /// </summary>
        public GridLayout CreateGridLayout(QueryResult result, int numPartsPerAxis)
        {
            ArrayList parts = new ArrayList();
            if (result is OrderedQueryResult)
            {
                parts.AddRange(((OrderedQueryResult)result).OrderedPartsList);
            }
            else if (result is ClusteredQueryResult)
            {
                ClusteredQueryResult clustered = (ClusteredQueryResult)result;
                AddGroups(parts, clustered.Clusters);
                parts.AddRange(clustered.UnclusteredPartsList);
            }
            else if (result is SimilarityAndClusteredQueryResult)
            {
                SimilarityAndClusteredQueryResult similar = (SimilarityAndClusteredQueryResult)result;
                parts.AddRange(similar.similarPartsList);
                AddGroups(parts, similar.clusters1);
                AddGroups(parts, similar.clusters2);
                parts.AddRange(similar.unclusteredPartsList);
            }
            else if (result is DuplicateFinderQueryResult)
            {
                parts.AddRange(((DuplicateFinderQueryResult)result).DuplicatePartsList);
            }

            int perSheet = numPartsPerAxis * numPartsPerAxis;
            int numSheets = perSheet > 0 ? (parts.Count + perSheet - 1) / perSheet : 0;
            if (numSheets < 1) numSheets = 1;
            return new GridLayout(parts, numPartsPerAxis, numPartsPerAxis, numSheets);
        }

        private static void AddGroups(ArrayList parts, ArrayList groups)
        {
            foreach (ArrayList group in groups)
                parts.AddRange(group);
        }
    }
}
