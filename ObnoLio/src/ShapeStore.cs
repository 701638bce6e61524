/*
 * Keeps a list of parts whose signatures match a prototype's type, numbers them, and normalises
 * their criteria values by linear, logarithmic or rank scaling, then answers queries over them.
 * Every add renumbers and renormalises the whole list, and linear and log scaling share
 * per-criterion bounds that adding parts invalidates. Query methods first normalise the query's
 * compare signature with the current scaling so it is comparable with the stored parts, then sort,
 * trim, cluster or stream them. Several queries reorder partsList in place, so the store keeps the
 * order the last query left.
 */
namespace ObnoLio
{
using System;
using System.Collections;

    public class ShapeStore
    {
        /// <summary>
        /// Holds only parts that passed IsPartOKToShapeSearch; sorting queries reorder it in place.
        /// </summary>
        private ArrayList partsList;
        /// <summary>
        /// Only its runtime type is used: a part is kept only if its signature has exactly this
        /// type, and a subclass does not count.
        /// </summary>
        private Signature prototypeSignature;
        /// <summary>
        /// Per-criterion minimum and maximum over all stored parts, sized from the first part's
        /// criteria count; read by linear and log scaling of both stored and query signatures.
        /// </summary>
        private double[] criteriaLowerBounds;
        private double[] criteriaUpperBounds;
        private NormalisationType currentNormalisationType = NormalisationType.Rank;
        private bool areBoundsCalculated;
        private bool arePartsNumbered;

        /// <summary>
        /// The prototype and scaling type are set before AddParts because that call filters by the
        /// prototype and normalises with the current type. Parts are copied one by one into a new
        /// list, so later changes to the input list do not affect the store.
        /// </summary>
        public ShapeStore(ArrayList inPartsList, NormalisationType inNormalisationType, Signature inPrototypeSignature)
        {
            partsList = new ArrayList();
            prototypeSignature = inPrototypeSignature;
            currentNormalisationType = inNormalisationType;
            AddParts(inPartsList);
        }

        /// <summary>
        /// A rejected part is not added, yet the bounds cache is still cleared and the whole store
        /// is renumbered and renormalised. Each call therefore rescans every part, so AddParts is
        /// cheaper for many parts.
        /// </summary>
        public void AddPart(Part inPart)
        {
            if (IsPartOKToShapeSearch(inPart)) partsList.Add(inPart);
            areBoundsCalculated = false;
            NumberParts();
            Normalise(currentNormalisationType);
        }

        public void AddParts(ArrayList inPartsList)
        {
            // Items that are not Part are skipped rather than cast.
            foreach (object item in inPartsList)
            {
                if (item is Part)
                {
                    Part part = (Part)item;
                    if (IsPartOKToShapeSearch(part)) partsList.Add(part);
                }
            }
            // Renumbering and renormalising run once after the whole batch rather than per part.
            areBoundsCalculated = false;
            NumberParts();
            Normalise(currentNormalisationType);
        }

        /// <summary>
        /// Accepts a part when its signature's runtime type equals the prototype's exactly and
        /// MeshLoader accepts the extension of the part's FullName property; the extension it
        /// reports is discarded.
        /// </summary>
        private bool IsPartOKToShapeSearch(Part testPart)
        {
            if (testPart.Signature.GetType() == prototypeSignature.GetType())
            {
                string fullName = testPart.PropertySet.GetValue("FullName");
                string extension;
                return MeshLoader.AcceptsExtensionForShapeSearch(fullName, out extension);
            }
            return false;
        }

        public ArrayList PartsList
        {
            get
            {
                return partsList;
            }
        }

        public int NumParts { get { return partsList.Count; } }

        public NormalisationType CurrentNormalisationType
        {
            get { return currentNormalisationType; }
        }

        /// <summary>
        /// Writes each part's current list position into PartIndex, giving every part a distinct
        /// value from 0 to n-1. NormaliseRank relies on that range, not on the index matching the
        /// position, since later sorts reorder the list without renumbering.
        /// </summary>
        private void NumberParts()
        {
            for (int i = 0; i < partsList.Count; i++)
            {
                Part p = (Part)partsList[i];
                p.PartIndex = i;
            }
            arePartsNumbered = true;
        }

        private void CalculateBounds()
        {
            // Bounds are cached here; adding parts clears the cache so the bounds are recomputed
            // over the whole list on the next linear or log pass.
            if (areBoundsCalculated) return;
            CalculateBounds(partsList, out criteriaLowerBounds, out criteriaUpperBounds);
            areBoundsCalculated = true;
        }

        /// <summary>
        /// Widens the initial bounds with each part's criteria. A signature with more criteria than
        /// the first part throws, while one with fewer leaves the extra bounds untouched. Example:
        /// values 3, 8 and 5 for one criterion give lower 3 and upper 8.
        /// </summary>
        private void CalculateBounds(ArrayList inPartsList, out double[] lowerBounds, out double[] upperBounds)
        {
            InitBounds(inPartsList, out lowerBounds, out upperBounds);
            for (int i = 0; i < inPartsList.Count; i++)
            {
                Part p = (Part)inPartsList[i];
                Signature signature = p.Signature;
                int numCriteria = signature.criteriaValues.Length;
                if (numCriteria > lowerBounds.Length)
                {
                    throw (new ApplicationException("Inconsistent Signatures"));
                }
                for (int j = 0; j < numCriteria; j++)
                {
                    double value = signature[false, j];
                    if (value < lowerBounds[j]) lowerBounds[j] = value;
                    if (value > upperBounds[j]) upperBounds[j] = value;
                }
            }
        }

        private void InitBounds()
        {
            InitBounds(partsList, out criteriaLowerBounds, out criteriaUpperBounds);
        }

        /// <summary>
        /// Sizes both arrays from the first part's criteria count and seeds lower with
        /// double.MaxValue and upper with double.MinValue, the most negative double, so the first
        /// value seen replaces both. An empty list yields zero-length arrays.
        /// </summary>
        private void InitBounds(ArrayList inPartsList, out double[] lowerBounds, out double[] upperBounds)
        {
            if (inPartsList.Count == 0) { lowerBounds = new double[0]; upperBounds = new double[0]; return; }
            Part p = (Part)inPartsList[0];
            Signature signature = p.Signature;
            int numCriteria = signature.criteriaValues.Length;
            lowerBounds = new double[numCriteria];
            upperBounds = new double[numCriteria];
            for (int i = 0; i < numCriteria; i++)
            {
                lowerBounds[i] = double.MaxValue;
                upperBounds[i] = double.MinValue;
            }
        }

        /// <summary>
        /// Sorts the given list in place, so when called with partsList the store itself is
        /// reordered and callers can take the parts after the returned prefix as the remainder.
        /// Returns a copy of the first numToTrim entries, or of the whole list when numToTrim
        /// exceeds its size; a negative count makes GetRange throw.
        /// </summary>
        private ArrayList SortAndTrim(ArrayList inPartsList, Configuration inConfiguration, int numToTrim)
        {
            inPartsList.Sort(inConfiguration);
            if (numToTrim > inPartsList.Count) return (ArrayList)inPartsList.Clone();

            ArrayList trimmedList = new ArrayList(inPartsList.GetRange(0, numToTrim));
            return trimmedList;
        }

        /// <summary>
        /// Does nothing when the type is unchanged, since the stored normalised values already
        /// match it; otherwise Normalise records the new type and rescales all parts.
        /// </summary>
        public void Renormalise(NormalisationType normalisationType)
        {
            if (normalisationType != currentNormalisationType)
            {
                Normalise(normalisationType);
            }
        }

        /// <summary>
        /// The type is recorded before rescaling so NormaliseSignature later scales query
        /// signatures the same way; an enum value outside the three cases only changes the recorded
        /// type.
        /// </summary>
        private void Normalise(NormalisationType normalisationType)
        {
            currentNormalisationType = normalisationType;
            switch (normalisationType)
            {
                case NormalisationType.Linear:
                    NormaliseLinear();
                    break;

                case NormalisationType.Log:
                    NormaliseLog();
                    break;

                case NormalisationType.Rank:
                    NormaliseRank();
                    break;
            }
        }

        /// <summary>
        /// Bounds are brought up to date first because NormaliseSignatureLinear reads the cached
        /// arrays directly.
        /// </summary>
        private void NormaliseLinear()
        {
            CalculateBounds();
            for (int i = 0; i < partsList.Count; i++)
            {
                Part part = (Part)partsList[i];
                Signature signature = part.Signature;
                NormaliseSignatureLinear(signature);
            }
        }

        /// <summary>
        /// Same order as NormaliseLinear: bounds first, then each stored signature is rescaled.
        /// </summary>
        private void NormaliseLog()
        {
            CalculateBounds();
            for (int i = 0; i < partsList.Count; i++)
            {
                Part part = (Part)partsList[i];
                Signature signature = part.Signature;
                NormaliseSignatureLog(signature);
            }
        }

        /// <summary>
        /// Gives each criterion value a rank fraction. This is the position, in the order produced
        /// by SingleCriteriaConfigurationNotNormalised, of the first part in its run of equal
        /// values, divided by the part count. Results are gathered in tempArray first because
        /// sortList is resorted for each criterion.
        /// </summary>
        private void NormaliseRank()
        {
            if (partsList.Count == 0) return;
            // PartIndex doubles as the row in tempArray, so every part must be numbered.
            if (!arePartsNumbered) NumberParts();

            Part firstPart = (Part)partsList[0];
            Signature firstSignature = firstPart.Signature;
            int numCriteria = firstSignature.criteriaValues.Length;
            int numParts = partsList.Count;
            // A clone is sorted so partsList keeps its order while each criterion is ranked.
            ArrayList sortList = (ArrayList)partsList.Clone();

            // Rows are PartIndex values and columns are criteria; sizing from the first part
            // assumes every part has at least as many criteria.
            double[,] tempArray = new double[numParts, numCriteria];

            for (int criteriaNum = 0; criteriaNum < numCriteria; criteriaNum++)
            {
                SingleCriteriaConfigurationNotNormalised criteriaConfig = new SingleCriteriaConfigurationNotNormalised((uint)criteriaNum);
                sortList.Sort(criteriaConfig);
                double prevValue = double.PositiveInfinity;
                int currRankingIndex = 0;  // criteria that compare as identical shares the same ranking
                for (int i = 0; i < numParts; i++)
                {
                    Part part = (Part)sortList[i];
                    double value = part.Signature.criteriaValues[criteriaNum];
                    // A new rank starts only when a value is lower than the one before. Example: 4
                    // parts ordered 9, 7, 7, 2 get 0, 1/4, 1/4 and 3/4.
                    if (value < prevValue)
                    {
                        prevValue = value;
                        currRankingIndex = i;
                    }
                    double criteriaValue = ((double)currRankingIndex) / ((double)numParts);
                    tempArray[part.PartIndex, criteriaNum] = criteriaValue;

                }
            }

            // Writes the collected ranks back as a fresh array per part, replacing any earlier
            // normalised values.
            for (int i = 0; i < numParts; i++)
            {
                Part part = (Part)partsList[i];
                double[] normalisedCriteriaValues = new double[numCriteria];
                for (int crit = 0; crit < numCriteria; crit++)
                {
                    normalisedCriteriaValues[crit] = tempArray[part.PartIndex, crit];
                }

                part.Signature.criteriaValuesNormalised = normalisedCriteriaValues;
            }

        }



        /// <summary>
        /// Scales a signature that is not in the store, such as a query's compare signature,
        /// against the stored parts using the current type, without adding it. Linear and log use
        /// the bounds cached by the last linear or log pass over the store.
        /// </summary>
        public void NormaliseSignature(Signature signature)
        {
            switch (currentNormalisationType)
            {
                case NormalisationType.Linear:
                    NormaliseSignatureLinear(signature);
                    break;

                case NormalisationType.Log:
                    NormaliseSignatureLog(signature);
                    break;

                case NormalisationType.Rank:
                    NormaliseSignatureRank(signature);
                    break;
            }
        }
        /// <summary>
        /// Maps each value to (value - lower) / (upper - lower). A zero range or a value below the
        /// lower bound gives 0, and values above the upper bound exceed 1 since nothing clamps
        /// them. Example: bounds 2 and 10 with value 6 give 0.5.
        /// </summary>
        private void NormaliseSignatureLinear(Signature inSignature)
        {
            int numCriteria = inSignature.criteriaValues.Length;
            // Only a signature with more criteria than the bounds throws; one with fewer is
            // accepted.
            if (numCriteria > criteriaLowerBounds.Length)
            {
                throw (new ApplicationException("Inconsistent Signatures"));
            }
            double[] normalisedCriteriaValues = new double[numCriteria];
            for (int i = 0; i < numCriteria; i++)
            {
                double value = inSignature.criteriaValues[i];
                double range = criteriaUpperBounds[i] - criteriaLowerBounds[i];
                if ((range != 0) && (value >= criteriaLowerBounds[i]))
                {
                    normalisedCriteriaValues[i] = (value - criteriaLowerBounds[i]) / range;
                }
                else
                {
                    normalisedCriteriaValues[i] = 0;
                }
            }

            inSignature.criteriaValuesNormalised = normalisedCriteriaValues;
        }

        /// <summary>
        /// Applies log10(1 + 9t) to the linear fraction t, so t = 0 maps to 0 and t = 1 maps to 1
        /// while middle values are lifted: t = 0.5 gives log10(5.5), about 0.74. The zero-range and
        /// below-lower cases give 0, as in the linear scaling.
        /// </summary>
        private void NormaliseSignatureLog(Signature inSignature)
        {
            int numCriteria = inSignature.criteriaValues.Length;
            if (numCriteria > criteriaLowerBounds.Length)
            {
                throw (new ApplicationException("Inconsistent Signatures"));
            }
            double[] normalisedCriteriaValues = new double[numCriteria];
            for (int i = 0; i < numCriteria; i++)
            {
                double value = inSignature.criteriaValues[i];
                double range = criteriaUpperBounds[i] - criteriaLowerBounds[i];
                if ((range != 0) && (value >= criteriaLowerBounds[i]))
                {
                    normalisedCriteriaValues[i] = Math.Log10(1 + 9 * ((value - criteriaLowerBounds[i]) / range));
                }
                else
                {
                    normalisedCriteriaValues[i] = 0;
                }
            }

            inSignature.criteriaValuesNormalised = normalisedCriteriaValues;
        }

        /// <summary>
        /// Scores each criterion as the fraction of stored parts with a strictly greater value;
        /// among stored values 9, 7, 7, 2, a value of 7 has one greater and scores 1/4. An empty
        /// store leaves the signature's normalised values unset, and a criteria count differing
        /// from the first part's throws.
        /// </summary>
        private void NormaliseSignatureRank(Signature inSignature)
        {
            if (partsList.Count == 0) return;

            int numParts = partsList.Count;

            Part firstPart = (Part)partsList[0];
            Signature firstSignature = firstPart.Signature;
            int numCriteria = firstSignature.criteriaValues.Length;

            int numCriteriaNotNormalised = inSignature.criteriaValues.Length;
            if (numCriteriaNotNormalised != numCriteria)
            {
                throw (new ApplicationException("Inconsistent Signatures"));
            }

            double[] normalisedCriteriaValues = new double[numCriteria];

            for (int criteriaNum = 0; criteriaNum < numCriteria; criteriaNum++)
            {
                double value = inSignature.criteriaValues[criteriaNum];
                uint counter = 0;
                for (int i = 0; i < numParts; i++)
                {
                    Part trialPart = (Part)partsList[i];
                    double trialValue = trialPart.Signature.criteriaValues[criteriaNum];
                    if (trialValue > value)
                    {
                        counter++;
                    }

                }
                double criteriaValue = ((double)counter) / ((double)numParts);
                normalisedCriteriaValues[criteriaNum] = criteriaValue;
            }

            inSignature.criteriaValuesNormalised = normalisedCriteriaValues;
        }

        /// <summary>
        /// Sorts the store's own list in place by the query's attribute configuration and passes
        /// that list to the result, so the store keeps this order afterwards.
        /// </summary>
        public OrderedQueryResult RunSortingQuery(SortingQuery query)
        {
            partsList.Sort(query.QueryAttributeConfiguration);
            OrderedQueryResult theResult = new OrderedQueryResult(partsList);
            return theResult;
        }

        /// <summary>
        /// The compare signature is normalised first so distances to it use the same scaling as the
        /// stored parts. SortAndTrim leaves partsList sorted, so the parts after the trimmed prefix
        /// are the remainder. Example: 100 parts with 30 to stream from give 30 streamed parts and
        /// 70 remaining.
        /// </summary>
        public ClusteredQueryResult RunStreamedQuery(StreamedQuery query)
        {
            NormaliseSignature(query.QuerySimilarityConfiguration.compareSignature);
            ArrayList trimmedList = SortAndTrim(partsList, query.QuerySimilarityConfiguration, query.NumPartsToStreamFrom);
            ArrayList streamsList = CalculateStreams(trimmedList, query.QuerySimilarityConfiguration, query.NumStreams, query.Seed);
            int numRemain = partsList.Count - trimmedList.Count;
            ArrayList remainingPartsList = new ArrayList(partsList.GetRange(trimmedList.Count, numRemain));

            ClusteredQueryResult theResult = new ClusteredQueryResult(streamsList, remainingPartsList);
            return theResult;
        }

        /// <summary>
        /// Normalises the compare signature, then sorts the whole store in place by the similarity
        /// configuration and hands that list to the result.
        /// </summary>
        public OrderedQueryResult RunSimilarityQuery(SimilarityQuery query)
        {
            NormaliseSignature(query.QuerySimilarityConfiguration.compareSignature);
            partsList.Sort(query.QuerySimilarityConfiguration);
            OrderedQueryResult theResult = new OrderedQueryResult(partsList);
            return theResult;
        }

        /// <summary>
        /// Splits the parts nearest the query into three consecutive bands: the most similar, then
        /// one clustered into numClusters1 groups, then one clustered into numClusters2 groups.
        /// Band sizes are clamped in turn to fit the store; 100 parts with requests 10, 50 and 60
        /// keep 10 and 50 and cut the last to 40. The bands come from a scan, so partsList keeps
        /// its order.
        /// </summary>
        public SimilarityAndClusteredQueryResult RunSimilarityAndClusteredQuery(SimilarityAndClusteredQuery query)
        {
            // An empty store returns four empty lists before the compare signature is touched.
            if (partsList.Count == 0)
            {
                return new SimilarityAndClusteredQueryResult(new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList());
            }
            NormaliseSignature(query.querySimilarityConfiguration.compareSignature);

            int numSimilar = query.numSimilar;
            if (numSimilar > partsList.Count) numSimilar = partsList.Count;
            int numPartsToClusterFrom1 = query.numPartsToClusterFrom1;
            // Negative cluster band requests count as zero.
            if (numPartsToClusterFrom1 < 0) numPartsToClusterFrom1 = 0;
            if (numPartsToClusterFrom1 + numSimilar > partsList.Count) numPartsToClusterFrom1 = partsList.Count - numSimilar;
            int numPartsToClusterFrom2 = query.numPartsToClusterFrom2;
            if (numPartsToClusterFrom2 < 0) numPartsToClusterFrom2 = 0;
            if (numPartsToClusterFrom2 + numPartsToClusterFrom1 + numSimilar > partsList.Count) numPartsToClusterFrom2 = partsList.Count - numPartsToClusterFrom1 - numSimilar;

            int numNeighbourPartsToReturn = numSimilar + numPartsToClusterFrom1 + numPartsToClusterFrom2;

            ArrayList remainingPartsList;
            // The scan returns the nearest parts already in similarity order, so the bands below
            // are consecutive slices of it.
            ArrayList nearestNeighboursList = GetNearestNeighboursUsingScan(numNeighbourPartsToReturn, partsList, out remainingPartsList, query.querySimilarityConfiguration, query.querySimilarityConfiguration.compareSignature);

            ArrayList similarParts = new ArrayList(nearestNeighboursList.GetRange(0, numSimilar));

            // Both bands are clustered with the same seed, and each cluster is then sorted by the
            // similarity configuration.
            ArrayList clusters1 = CalculateClusters(nearestNeighboursList.GetRange(numSimilar, numPartsToClusterFrom1), query.querySimilarityConfiguration, query.numClusters1, int.MaxValue, query.seed);
            for (int i = 0; i < clusters1.Count; i++)
            {
                ArrayList cluster1 = (ArrayList)clusters1[i];
                cluster1.Sort(query.querySimilarityConfiguration);
            }

            ArrayList clusters2 = CalculateClusters(nearestNeighboursList.GetRange(numSimilar + numPartsToClusterFrom1, numPartsToClusterFrom2), query.querySimilarityConfiguration, query.numClusters2, int.MaxValue, query.seed);
            for (int i = 0; i < clusters2.Count; i++)
            {
                ArrayList cluster2 = (ArrayList)clusters2[i];
                cluster2.Sort(query.querySimilarityConfiguration);
            }

            // The remaining-parts list handed to the result is a new empty list.
            remainingPartsList = new ArrayList();

            SimilarityAndClusteredQueryResult theResult = new SimilarityAndClusteredQueryResult(similarParts, clusters1, clusters2, remainingPartsList);
            return theResult;
        }

        /// <summary>
        /// Keeps the k nearest parts by starting with the first k, sorted with queryConfig so the
        /// last is treated as the furthest, then scanning the rest once. Squared distances are
        /// compared because they order non-negative distances the same way.
        /// numNeighbourPartsToReturn must be between 1 and the list size, or GetRange or the Count
        /// - 1 index throws.
        /// </summary>
        protected ArrayList GetNearestNeighboursUsingScan(int numNeighbourPartsToReturn, ArrayList inPartsList, out ArrayList remainingPartsList, SimilarityConfiguration queryConfig, Signature queryCompareSig)
        {
            ArrayList nearestNeighboursList = new ArrayList(inPartsList.GetRange(0, numNeighbourPartsToReturn));
            nearestNeighboursList.Sort(queryConfig);
            remainingPartsList = new ArrayList(inPartsList.GetRange(numNeighbourPartsToReturn, inPartsList.Count - numNeighbourPartsToReturn));

            Part furthestPartInList = (Part)nearestNeighboursList[nearestNeighboursList.Count - 1];
            double furthestDist = queryConfig.CalculateDistanceSquaredBetween(furthestPartInList.Signature, queryCompareSig);

            for (int i = 0; i < remainingPartsList.Count; i++)
            {
                Part p1 = (Part)remainingPartsList[i];
                double dist = queryConfig.CalculateDistanceSquaredBetween(p1.Signature, queryCompareSig);
                // A closer part swaps places with the evicted furthest one. Removing at i and then
                // inserting at the front leaves every later part at its old index, so the loop
                // visits each of them once and never rescans the evicted part.
                if (dist < furthestDist)
                {
                    remainingPartsList.RemoveAt(i);
                    remainingPartsList.Insert(0, furthestPartInList);

                    //insert new factor just before first factor that is greater than it
                    for (int j = 0; j < nearestNeighboursList.Count; j++)
                    {
                        Part p2 = (Part)nearestNeighboursList[j];
                        double d2 = queryConfig.CalculateDistanceSquaredBetween(p2.Signature, queryCompareSig);
                        // Because dist is below the last entry's distance, an insertion point
                        // always exists, so the list briefly holds k+1 entries before the last is
                        // dropped.
                        if (dist < d2)
                        {
                            nearestNeighboursList.Insert(j, p1);
                            break;
                        }
                    }
                    nearestNeighboursList.RemoveAt(nearestNeighboursList.Count - 1);

                    // The threshold is refreshed from the new last entry for the remaining
                    // comparisons.
                    furthestPartInList = (Part)nearestNeighboursList[nearestNeighboursList.Count - 1];
                    furthestDist = queryConfig.CalculateDistanceSquaredBetween(furthestPartInList.Signature, queryCompareSig);
                }
            }

            return nearestNeighboursList;
        }



        /// <summary>
        /// Produces the same three bands as RunSimilarityAndClusteredQuery but by sorting the whole
        /// store in place, taking each band as the next slice of the sorted list.
        /// </summary>
        public SimilarityAndClusteredQueryResult RunSimilarityAndClusteredQueryOriginal(SimilarityAndClusteredQuery query)
        {
            NormaliseSignature(query.querySimilarityConfiguration.compareSignature);
            partsList.Sort(query.querySimilarityConfiguration);

            int numSimilar = query.numSimilar;
            if (numSimilar > partsList.Count) numSimilar = partsList.Count;
            ArrayList similarParts = new ArrayList(partsList.GetRange(0, numSimilar));

            int numPartsToClusterFrom1 = query.numPartsToClusterFrom1;
            if (numPartsToClusterFrom1 < 0) numPartsToClusterFrom1 = 0;
            if (numPartsToClusterFrom1 + numSimilar > partsList.Count) numPartsToClusterFrom1 = partsList.Count - numSimilar;
            ArrayList clusters1 = CalculateClusters(partsList.GetRange(numSimilar, numPartsToClusterFrom1), query.querySimilarityConfiguration, query.numClusters1, int.MaxValue, query.seed);
            for (int i = 0; i < clusters1.Count; i++)
            {
                ArrayList cluster1 = (ArrayList)clusters1[i];
                cluster1.Sort(query.querySimilarityConfiguration);
            }

            int numPartsToClusterFrom2 = query.numPartsToClusterFrom2;
            if (numPartsToClusterFrom2 < 0) numPartsToClusterFrom2 = 0;
            if (numPartsToClusterFrom2 + numPartsToClusterFrom1 + numSimilar > partsList.Count) numPartsToClusterFrom2 = partsList.Count - numPartsToClusterFrom1 - numSimilar;
            ArrayList clusters2 = CalculateClusters(partsList.GetRange(numSimilar + numPartsToClusterFrom1, numPartsToClusterFrom2), query.querySimilarityConfiguration, query.numClusters2, int.MaxValue, query.seed);
            for (int i = 0; i < clusters2.Count; i++)
            {
                ArrayList cluster2 = (ArrayList)clusters2[i];
                cluster2.Sort(query.querySimilarityConfiguration);
            }

            int numToMake = numSimilar + numPartsToClusterFrom1 + numPartsToClusterFrom2;
            int numRemain = partsList.Count - numToMake;
            // The remainder is everything after the three bands in the sorted store.
            ArrayList remainingPartsList = new ArrayList(partsList.GetRange(numToMake, numRemain));

            SimilarityAndClusteredQueryResult theResult = new SimilarityAndClusteredQueryResult(similarParts, clusters1, clusters2, remainingPartsList);
            return theResult;
        }

        /// <summary>
        /// Clusters the parts most similar to the query. SortAndTrim sorts the store and keeps the
        /// first NumPartsToClusterFrom; those are clustered with the query's size limit and seed,
        /// and the rest of the sorted store is returned as the remainder.
        /// </summary>
        public ClusteredQueryResult RunKMeansClusterQuery(KMeansClusterQuery query)
        {
            NormaliseSignature(query.QuerySimilarityConfiguration.compareSignature);
            ArrayList trimmedList = SortAndTrim(partsList, query.QuerySimilarityConfiguration, query.NumPartsToClusterFrom);
            ArrayList clusterList = CalculateClusters(trimmedList, query.QuerySimilarityConfiguration, query.NumClusters, query.MaxNumPartsInCluster, query.Seed );
            int numTrimmed = trimmedList.Count;
            int numRemain = partsList.Count - numTrimmed;
            ArrayList remainingPartsList = new ArrayList(partsList.GetRange(numTrimmed, numRemain));

            ClusteredQueryResult theResult = new ClusteredQueryResult(clusterList, remainingPartsList);
            return theResult;
        }

        /// <summary>
        /// Shuffles the store in place by swapping each position with one drawn from the whole
        /// list. The same seed and starting order always give the same result, and the store keeps
        /// the shuffled order.
        /// </summary>
        public OrderedQueryResult RunRandomQuery(RandomQuery query)
        {
            int theSeed = query.Seed;
            System.Random theRandom = new System.Random(theSeed);
            int numParts = partsList.Count;
            for (int i = 0; i < numParts; i++)
            {
                int randomInt = theRandom.Next(numParts);
                Part tempPart = (Part)partsList[i];
                partsList[i] = partsList[randomInt];
                partsList[randomInt] = tempPart;
            }
            OrderedQueryResult theResult = new OrderedQueryResult(partsList);
            return theResult;
        }

        /// <summary>
        /// Returns the parts passing IsPartInRange in their current order; the store itself is not
        /// reordered.
        /// </summary>
        public OrderedQueryResult RunSizeFilter(SizeRange range)
        {
            ArrayList filteredList = new ArrayList();
            foreach (Part part in partsList)
            {
                if (IsPartInRange(part, range)) filteredList.Add(part);
            }
            OrderedQueryResult theResult = new OrderedQueryResult(filteredList);
            return theResult;
        }

        /// <summary>
        /// Tests criteria 15, 16 and 17 in all six orders against the X, Y and Z ranges, so a part
        /// matches however its three values map to the axes; bounds are exclusive and signatures
        /// need at least 18 criteria. Example: values (5, 1, 3) with X (2, 4), Y (0, 2) and Z (4,
        /// 6) fail as given but pass as (3, 1, 5).
        /// </summary>
        private bool IsPartInRange(Part trialPart, SizeRange range)
        {
            int[,] variations = {
                                    { 0,1,2 },
                                    { 0,2,1 },
                                    { 1,0,2 },
                                    { 1,2,0 },
                                    { 2,0,1 },
                                    { 2,1,0 } 
                                };

            double[] sizes = {
                                trialPart.Signature.criteriaValues[15], 
                                trialPart.Signature.criteriaValues[16], 
                                trialPart.Signature.criteriaValues[17]
                             };

            for (int i = 0; i < 6; i++)
            {
                int x = variations[i, 0];
                int y = variations[i, 1];
                int z = variations[i, 2];
                double valueX = sizes[x];
                double valueY = sizes[y];
                double valueZ = sizes[z];
                if ((valueX > range.XLow) && (valueX < range.XHigh) &&
                    (valueY > range.YLow) && (valueY < range.YHigh) &&
                    (valueZ > range.ZLow) && (valueZ < range.ZHigh))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs k-means: k distinct parts seed the clusters, then passes of
        /// MovePartsToClosestCluster reassign parts and recompute centres. This continues until a
        /// pass changes nothing or about two seconds have passed, so on large inputs the outcome
        /// can depend on how many passes fit in that time. Each cluster is finally cut to
        /// maxNumPartsInCluster, dropping its most recently added parts.
        /// </summary>
        private ArrayList CalculateClusters(ArrayList partsToCluster, SimilarityConfiguration configuration, int inNumClusters, int maxNumPartsInCluster, int seed)
        {
            // At most one cluster per part. When the counts are equal, every part becomes its own
            // cluster with no iteration, which also returns an empty list for zero parts.
            if (inNumClusters > partsToCluster.Count)
            {
                inNumClusters = partsToCluster.Count;
            }

            ArrayList clusters = InitClusters(inNumClusters);

            if (inNumClusters == partsToCluster.Count)
            {
                for (int i = 0; i < inNumClusters; i++)
                {
                    ArrayList thisCluster = (ArrayList)clusters[i];
                    Part thisPart = (Part)partsToCluster[i];
                    thisCluster.Add(thisPart);
                }
                return clusters;
            }

            // initialize clusters
            ArrayList clusterCoGList = new ArrayList();
            // closestCoGIndex[i] is the cluster of partsToCluster[i]; any value of inNumClusters
            // or more means not yet assigned.
            int[] closestCoGIndex = new int[partsToCluster.Count];
            for (int i = 0; i < partsToCluster.Count; i++)
            {
                closestCoGIndex[i] = inNumClusters + 1; // a non-index value gets all the closestCoGIndex
            }

            SeedClusters(partsToCluster, closestCoGIndex, clusterCoGList, clusters, inNumClusters, seed);

            // iterate clusters
            bool haveMadeAChange;
            DateTime StartTime = DateTime.Now;
            float secsElapsed = 0;
            do
            {
                // make a pass
                haveMadeAChange = false;
                haveMadeAChange = MovePartsToClosestCluster(partsToCluster, closestCoGIndex, clusterCoGList, clusters, configuration);
                // Ticks are 100-nanosecond units, so multiplying by 0.0000001 converts them to
                // seconds.
                secsElapsed = ((DateTime.Now.Ticks - StartTime.Ticks) * 0.0000001F);

            } while (haveMadeAChange && (secsElapsed < 2));

            //trim clusters
            foreach (ArrayList thisCluster in clusters)
            {
                if (thisCluster.Count > maxNumPartsInCluster) thisCluster.RemoveRange(maxNumPartsInCluster, thisCluster.Count - maxNumPartsInCluster);
            }
            return clusters;
        }
        /// <summary>
        /// Seeds from the clock ticks, so repeated calls give different seedings, and applies no
        /// cluster size limit.
        /// </summary>
        private ArrayList CalculateClusters(ArrayList partsToCluster, SimilarityConfiguration configuration, int inNumClusters)
        {
            int seed = (int)(DateTime.Now.Ticks);
            return (CalculateClusters(partsToCluster, configuration, inNumClusters, int.MaxValue, seed));
        }

        //create list of n empty lists
        private ArrayList InitClusters(int inNumClusters)
        {
            ArrayList clusters = new ArrayList(inNumClusters);
            for (int i = 0; i < inNumClusters; i++)
            {
                ArrayList thisCluster = new ArrayList();
                clusters.Add(thisCluster);
            }

            return clusters;

        }

        //select n cluster seeds; calculate initial cog for each seed (which is just the part)
        private void SeedClusters(ArrayList partsToCluster, int[] closestCoGIndex, ArrayList clusterCoGList, ArrayList clusters, int inNumClusters, int inSeed)
        {
            // Drawing from a shrinking list of indices guarantees distinct seed parts, and a fixed
            // seed repeats the same choice for the same list. Each seed part is marked as
            // belonging to its own cluster, so later passes treat it as already assigned rather
            // than appending it again.
            Random rand = new System.Random(inSeed);
            ArrayList choicesList = new ArrayList();
            for (int i = 0; i < partsToCluster.Count; i++) { choicesList.Add(i); }

            for (int i = 0; i < inNumClusters; i++)
            {
                int randomNum = rand.Next(choicesList.Count);
                int randomIndexNum = (int)(choicesList[randomNum]);
                choicesList.RemoveAt(randomNum);

                Part thisPart = (Part)partsToCluster[randomIndexNum];
                Signature thisSignature = thisPart.Signature;
                closestCoGIndex[randomIndexNum] = i; // make part associate with it's cluster as closest
                clusterCoGList.Add(thisSignature); // cluster COG is at the part
                ArrayList thisCluster = (ArrayList)(clusters[i]);
                thisCluster.Add(thisPart);

            }


        }

        /// <summary>
        /// One k-means pass: each part goes to the centre with the smallest distance, with ties
        /// going to the lower cluster index. Every centre is then replaced by the configuration's
        /// average signature of its members. Returns true if any part was added or moved.
        /// </summary>
        private bool MovePartsToClosestCluster(ArrayList partsToCluster, int[] closestCoGIndex, ArrayList clusterCoGList, ArrayList clusters, SimilarityConfiguration configuration)
        {
            int numClusters = clusters.Count;
            bool haveMadeAChange = false;

            // for each part, for each cluster, get the distance from the cluster to the part
            for (int i = 0; i < partsToCluster.Count; i++)
            {
                Part thisPart = (Part)(partsToCluster[i]);
                double closestDist = double.MaxValue;
                int closestCluster = numClusters + 1;

                for (int j = 0; j < numClusters; j++)
                {
                    Signature thisCOG = (Signature)(clusterCoGList[j]);
                    double thisDist = configuration.CalculateDistanceBetween(thisCOG, thisPart);
                    if (thisDist < closestDist)
                    {
                        closestDist = thisDist;
                        closestCluster = j;
                    }
                }

                // if new closest, add it to the new cluster 
                // if it already has a closest cluster, remove it from that cluster
                if (closestCluster != closestCoGIndex[i])
                {
                    // Parts not yet assigned are simply appended to their closest cluster.
                    if (closestCoGIndex[i] >= numClusters)
                    { // assign to new closest
                        closestCoGIndex[i] = closestCluster;
                        ArrayList thisCluster = (ArrayList)clusters[closestCluster];
                        thisCluster.Add(thisPart);
                        haveMadeAChange = true;
                    }
                    else
                    { // remove from old closest and assign to new
                        ArrayList thisCluster = (ArrayList)clusters[closestCoGIndex[i]];
                        // A part leaves only if its cluster keeps at least one member, so no
                        // cluster becomes empty and every average has parts to work from. A
                        // blocked move is not counted as a change.
                        if (thisCluster.Count > 1)
                        {
                            thisCluster.Remove(thisPart);
                            closestCoGIndex[i] = closestCluster;
                            ArrayList newCluster = (ArrayList)clusters[closestCluster];
                            newCluster.Add(thisPart);
                            haveMadeAChange = true;
                        }
                    }

                }
            }

            // for each clusterCoG, recalc as average and place in clusterCoGList
            for (int i = 0; i < numClusters; i++)
            {
                ArrayList thisCluster = (ArrayList)clusters[i];
                Signature cog = configuration.CalculateAverageSignatureFromParts(thisCluster);
                clusterCoGList[i] = cog;
            }


            return haveMadeAChange;


        }

        /// <summary>
        /// Deals the parts, in their given order, into chains. Each stream remembers its last
        /// signature, starting at the compare signature, plus a stored distance. A part joins the
        /// stream where the distance from that last signature plus the stored distance is smallest;
        /// on a tie, a later stream wins only if it holds fewer parts. The stored distance is then
        /// overwritten with CalculateDistanceTo for the new part rather than added to.
        /// </summary>
        private ArrayList CalculateStreams(ArrayList partsToStream, SimilarityConfiguration configuration, int inNumStreams, int seed)
        {
            if (inNumStreams > partsToStream.Count)
            {
                inNumStreams = partsToStream.Count;
            }

            ArrayList streams = InitClusters(inNumStreams);

            if (inNumStreams == partsToStream.Count)
            {
                for (int i = 0; i < inNumStreams; i++)
                {
                    ArrayList thisStream = (ArrayList)streams[i];
                    Part thisPart = (Part)partsToStream[i];
                    thisStream.Add(thisPart);
                }
                return streams;
            }
            // initialize streams
            double[] distanceSoFarList = new double[inNumStreams];
            Signature[] prevPartsInEachStreamList = new Signature[inNumStreams];
            for (int i = 0; i < inNumStreams; i++)
            {
                distanceSoFarList[i] = 0;
                prevPartsInEachStreamList[i] = configuration.compareSignature;
            }

            // iterate streams
            for (int i = 0; i < partsToStream.Count; i++)
            {
                Part thisPart = (Part)partsToStream[i];
                int closestStreamIndex = -1;
                double minDist = double.MaxValue;
                for (int j = 0; j < inNumStreams; j++)
                {
                    Signature prevPartInThisStream = prevPartsInEachStreamList[j];
                    double distBetweenThisPartAndPrevPart = configuration.CalculateDistanceBetween(prevPartInThisStream, thisPart);
                    double distSoFar = distBetweenThisPartAndPrevPart + distanceSoFarList[j];
                    if (distSoFar < minDist)
                    {
                        minDist = distSoFar;
                        closestStreamIndex = j;
                    }
                    else if ((distSoFar == minDist) && (closestStreamIndex >= 0))
                    {
                        ArrayList streamOfShortestDist = (ArrayList)streams[closestStreamIndex];
                        ArrayList currStream = (ArrayList)streams[j];
                        if (currStream.Count < streamOfShortestDist.Count)
                        {
                            minDist = distSoFar;
                            closestStreamIndex = j;
                        }
                    }

                }

                // A part is left out only when no stream produced a sum below double.MaxValue, for
                // example when every distance is NaN or infinite.
                if (closestStreamIndex > -1)
                {
                    double addedDist = configuration.CalculateDistanceTo(thisPart);
                    prevPartsInEachStreamList[closestStreamIndex] = thisPart.Signature;
                    distanceSoFarList[closestStreamIndex] = addedDist;
                    ArrayList stream = (ArrayList)streams[closestStreamIndex];
                    stream.Add(thisPart);
                }
            }
            return streams;
        }

        /// <summary>
        /// Sorts a copy by one criterion and cuts it wherever two neighbours differ by more than
        /// similarityProportion, as measured by ProportionalDifference; runs of two or more parts
        /// become groups and single parts are dropped. Only neighbours are compared, so a run can
        /// chain: if A-B and B-C are close but C-D is not, the output is one group A, B, C, and D
        /// is dropped.
        /// </summary>
        private ArrayList ProcessDuplicatesList(ArrayList candidatePartsList, double similarityProportion, SingleCriteriaConfigurationNotNormalised config)
        {
            ArrayList newList = new ArrayList();
            if (candidatePartsList.Count > 0)
            {
                ArrayList sortedList = (ArrayList)candidatePartsList.Clone();
                sortedList.Sort(config);
                int firstIndex = 0;
                int index = 1;
                int count = sortedList.Count;
                Part firstPart = (Part)sortedList[0];
                while (index < count)
                {
                    Part secondPart = (Part)sortedList[index];
                    double proportion = config.ProportionalDifference(firstPart, secondPart);
                    if (proportion > similarityProportion)
                    {
                        // Only runs of at least two parts are emitted.
                        if (firstIndex < (index - 1))
                        {
                            ArrayList partsListForIndex = new ArrayList();
                            for (int i = firstIndex; i < index; i++)
                            {
                                Part outputPart = (Part)sortedList[i];
                                partsListForIndex.Add(outputPart);
                            }
                            newList.Add(partsListForIndex);
                        }
                        firstIndex = index;
                    }
                    index++;
                    firstPart = secondPart;
                }
                // Flushes the last run, which the loop never closes.
                if (firstIndex < (count - 1))
                {
                    ArrayList partsListForIndex = new ArrayList();
                    for (int i = firstIndex; i < count; i++)
                    {
                        Part outputPart = (Part)sortedList[i];
                        partsListForIndex.Add(outputPart);
                    }
                    newList.Add(partsListForIndex);
                }
            }
            return newList;
        }



        /// <summary>
        /// Starts from one group holding the whole store and, for each criterion index in the
        /// configuration, splits every group with ProcessDuplicatesList. A group survives only if
        /// its parts stay chained together on every criterion. The result carries the final groups
        /// and the same parts flattened into one list; with no criteria listed, the whole store
        /// comes back as a single group.
        /// </summary>
        public DuplicateFinderQueryResult RunDuplicateFinderQuery(DuplicateFinderQuery query)
        {
            ArrayList finalPartsList = new ArrayList();
            ArrayList tempPartsList = new ArrayList();
            ArrayList partsListToRetestList = new ArrayList();
            partsListToRetestList.Add(partsList);

            for (int criteriaNum = 0; criteriaNum < query.QuerySimilarityConfiguration.criteriaIndicesToUse.Length; criteriaNum++)
            {
                int criteriaIndex = query.QuerySimilarityConfiguration.criteriaIndicesToUse[criteriaNum];
                SingleCriteriaConfigurationNotNormalised config = new SingleCriteriaConfigurationNotNormalised((uint)criteriaIndex);
                for (int ind = 0; ind < partsListToRetestList.Count; ind++)
                {
                    ArrayList partsListToRetest = (ArrayList)partsListToRetestList[ind];
                    ArrayList newList = ProcessDuplicatesList(partsListToRetest, query.SimilarityProportion, config);
                    tempPartsList.AddRange(newList);
                }
                // The split groups replace the current set before the next criterion, so each
                // criterion only refines groups found by earlier ones.
                partsListToRetestList = (ArrayList)tempPartsList.Clone();
                tempPartsList.Clear();
            }

            for (int ind = 0; ind < partsListToRetestList.Count; ind++)
            {
                ArrayList duplicatePartsList = (ArrayList)partsListToRetestList[ind];
                finalPartsList.AddRange(duplicatePartsList);
            }

            DuplicateFinderQueryResult theResult = new DuplicateFinderQueryResult(partsListToRetestList, finalPartsList);
            return theResult;
        }

        /// <summary>
        /// Calls DropMesh on every stored part; the parts themselves stay in the store.
        /// </summary>
        public void DropMeshes()
        {
            foreach (Part part in partsList)
            {
                part.DropMesh();
            }
        }
    }

}
