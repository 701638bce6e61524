using System;

namespace ObnoLio
{
    /// <summary>
    /// Orders a shape store's parts by distance from the configuration's compare signature.
    /// </summary>
    [Serializable]
    public class SimilarityQuery
    {
        private SimilarityConfiguration querySimilarityConfiguration;

        public SimilarityQuery(SimilarityConfiguration inSimilarityConfiguration)
        {
            querySimilarityConfiguration = inSimilarityConfiguration;
        }

        public SimilarityConfiguration QuerySimilarityConfiguration
        {
            get { return querySimilarityConfiguration; }
        }
    }
}
