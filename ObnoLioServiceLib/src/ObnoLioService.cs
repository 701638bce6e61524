/*
 * Exposes a parts store over WCF: the interface declares the operations, and one shared service
 * object carries them out through a single RemotePartStoreManager built from two config settings.
 * Shape queries copy the indexed parts list, give it to a ShapeStore with rank normalisation and a
 * BasicSignature, and run the query there. Duplicate finding instead sorts and splits the parts in
 * this class, once per criterion. Before returning parts, most operations call MakeGloballyCached
 * on each one, passing the Cache folder under the store directory and the ObnoLioBox address.
 */
using System;
using System.Collections;
using System.ServiceModel;
using System.Configuration;
using System.IO;

using ObnoLio.ApplicationSupport;
using ObnoLio;

namespace ObnoLioServiceLib
{
	[ServiceContract]
	public interface IObnoLioService
	{
		[OperationContract]
		SimilarityAndClusteredQueryResult RunSimilarityAndClusterQuery(SimilarityAndClusteredQuery query);

		[OperationContract]
		ClusteredQueryResult RunKMeansClusterQuery(KMeansClusterQuery query);

		[OperationContract()]
		DuplicateFinderQueryResult RunDuplicateFinderQuery(DuplicateFinderQuery query);

		[OperationContract]
		DuplicateFinderQueryResult RunPartialDuplicateFinderQuery(PartialDuplicateFinderQuery query);

		[OperationContract]
		void PostPart(Part part);
		
		[OperationContract]
		void UpdateDiretoriesInPartStore(ArrayList allDirectoriesInLibraryList);
		
		[OperationContract]
		void PreparePartsStoreAccess();

		[OperationContract]
		int GetNumParts();

		[OperationContract]
		Part GetPart(int index);

		[OperationContract]
		Part RetrievePartFromUri(string uriString);

		[OperationContract]
		PartsInObnoLioResult GetPartsAlphabeticallyAfter(Part inPart, int numPartsToRetrieve);

		[OperationContract]
		void RemovePart(Part part);

		[OperationContract]
		TextQueryResult RunTextQuery(string textQuery);

		[OperationContract]
		TextQueryResult RunTextQueryWithMaxNumResults(string textQuery, int maxNumResults);

        [OperationContract]
        PartsInObnoLioResult LoadAllPartsInObnoLioBox();

    }

    /// <summary>
    /// InstanceContextMode.Single makes one object serve every call, so the store manager and the
    /// paths set in init are shared by all requests.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ObnoLioService : IObnoLioService
	{
		/// <summary>
		/// Joined to BaseAddress by plain concatenation with no separator, so the configured
		/// address must already end in one for ObnoLioBox to become its own segment.
		/// </summary>
		private const string OBNOLIO_BOX_STR = "ObnoLioBox";

		private RemotePartStoreManager remotePartsStoreManager;
		private string partsStorePath_;
		private string serverBaseAddress_;
		private string obnoLioFullAddress_;

		public ObnoLioService()
		{
			init();
		}

		private void init()
		{
			// GetFullPath resolves a relative PartsStoreDirectory against the process's current
			// directory, and throws if the setting is missing.
			partsStorePath_ = Path.GetFullPath(ConfigurationSettings.AppSettings["PartsStoreDirectory"]);
			serverBaseAddress_ = ConfigurationSettings.AppSettings["BaseAddress"];
			obnoLioFullAddress_ = serverBaseAddress_ + OBNOLIO_BOX_STR;
				
			PartsStore partStore = new PartsStore(new DirectoryInfo(partsStorePath_));
			remotePartsStoreManager = new RemotePartStoreManager(partStore);
		}

		#region IObnoLioService Members

		public SimilarityAndClusteredQueryResult RunSimilarityAndClusterQuery(SimilarityAndClusteredQuery query)
		{
			// ArrayList.Clone is shallow: the query works on a fixed snapshot of the list, but the
			// Part objects are the ones the store holds.
			ArrayList localCopyOfPartsToRunQueryOn = (ArrayList) remotePartsStoreManager.GetAllIndexedParts().Clone();

			ShapeStore shapeStore = new ShapeStore(localCopyOfPartsToRunQueryOn, NormalisationType.Rank, new BasicSignature());
			SimilarityAndClusteredQueryResult results = shapeStore.RunSimilarityAndClusteredQuery(query);

			// One try covers all four loops, so the first caching failure stops caching for every
			// remaining part, and the results are still returned.
			try
			{
				foreach (Part part in results.similarPartsList)
				{
					part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
				}

				foreach (ArrayList cluster in results.clusters1)
				{
					foreach (Part part in cluster)
					{
						part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
					}
				}

				foreach (ArrayList cluster in results.clusters2)
				{
					foreach (Part part in cluster)
					{
						part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
					}
				}

				foreach (Part part in results.unclusteredPartsList)
				{
					part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
				}
			}
			catch (Exception e)
			{
				// nothing to do, just dont turn it into globally-cached meshes
			}

			return results;
		}

		public ClusteredQueryResult RunKMeansClusterQuery(KMeansClusterQuery query)
		{
			ArrayList localCopyOfPartsToRunQueryOn = (ArrayList) remotePartsStoreManager.GetAllIndexedParts().Clone();

			ShapeStore shapeStore = new ShapeStore(localCopyOfPartsToRunQueryOn, NormalisationType.Rank, new BasicSignature());
			ClusteredQueryResult clusteredResults = shapeStore.RunKMeansClusterQuery(query);

			try
			{
				foreach (ArrayList cluster in clusteredResults.Clusters)
				{
					foreach (Part part in cluster)
					{
						part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
					}
				}
			}
			catch (Exception e)
			{
				// nothing to do, just dont turn it into globally-cached meshes
			}

			return clusteredResults;
		}

		/// <summary>
		/// Narrows the parts step by step. It starts with a single group holding every part, then
		/// each criterion splits every current group into runs of near-equal values, and groups of
		/// one drop out. For example, with five parts, criterion A gives {p1,p2,p3} and {p4,p5},
		/// then criterion B splits the first into {p1,p2} and a lone p3. The clusters are then
		/// {p1,p2} and {p4,p5}, and the flat list is p1,p2,p4,p5.
		/// </summary>
		public DuplicateFinderQueryResult RunDuplicateFinderQuery(DuplicateFinderQuery query)
		{
			ArrayList finalDuplicatesList = new ArrayList();
			ArrayList temporaryDuplicatesList1 = new ArrayList();

			ArrayList allDuplicatesInCurrentStep = new ArrayList();
			DuplicateFinderQueryResult result = new DuplicateFinderQueryResult(new ArrayList(), new ArrayList());
			
			try
			{
				// Not cloned here because ProcessDuplicatesList sorts its own copy, so the store's
				// list keeps its order.
				ArrayList localCopyOfPartsToRunQueryOn = remotePartsStoreManager.GetAllIndexedParts();

				allDuplicatesInCurrentStep.Add(localCopyOfPartsToRunQueryOn);
				// With no criteria indices the loop is skipped, and the whole store comes back as
				// one cluster, even an empty one.
				for (int i = 0; i < query.QuerySimilarityConfiguration.criteriaIndicesToUse.Length; i++)
				{
					int indexToUse = query.QuerySimilarityConfiguration.criteriaIndicesToUse[i];
					SingleCriteriaConfigurationNotNormalised localConfiguration = new SingleCriteriaConfigurationNotNormalised((uint) indexToUse);
					for (int groupNum = 0; groupNum < allDuplicatesInCurrentStep.Count; groupNum++)
					{
						ArrayList candidateDuplicates = (ArrayList) allDuplicatesInCurrentStep[groupNum];

						ArrayList parsingResult = ProcessDuplicatesList(candidateDuplicates, query.SimilarityProportion, localConfiguration);
						temporaryDuplicatesList1.AddRange(parsingResult);
					}
					// The clone is needed because temporaryDuplicatesList1 is reused; clearing it
					// without cloning first would also empty the groups for the next step.
					allDuplicatesInCurrentStep = (ArrayList) temporaryDuplicatesList1.Clone();
					temporaryDuplicatesList1.Clear();
				}

				for (int i = 0; i < allDuplicatesInCurrentStep.Count; i++)
				{
					ArrayList currentList = (ArrayList) allDuplicatesInCurrentStep[i];

                    for (int j = 0; j < currentList.Count; j++)
                    {
                        Part part = currentList[j] as Part;
                        // The try is per part, so a failure leaves only that part uncached.
                        try
                        {
                            part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
                        }
                        catch (Exception e)
                        {
                            // nothing to do, just don't turn it into globally-cached meshes
                        }
                    }

					finalDuplicatesList.AddRange(currentList);
				}

				result.DuplicateClustersList = allDuplicatesInCurrentStep;
				result.DuplicatePartsList = finalDuplicatesList;
			}
			catch (Exception e)
			{
				// the search itself failed, so report it to the caller
				throw;
			}

			return result;
		}

		/// <summary>
		/// Sorts a copy by the criterion, then walks neighbouring pairs and starts a new group
		/// wherever two neighbours differ by more than similarityProportion. Each part is compared
		/// with the one before it, not with the first of its group, so a chain of small steps stays
		/// together. Example with threshold 0.1 and neighbour differences 0.01, 0.5, 0.02 over four
		/// parts: the 0.5 gap closes group [0,1], and after the loop group [2,3] is flushed. Empty
		/// input gives an empty list.
		/// </summary>
		private ArrayList ProcessDuplicatesList(ArrayList candidatePartsList, double similarityProportion, SingleCriteriaConfigurationNotNormalised config)
		{
			ArrayList partialResult = new ArrayList();
			if (candidatePartsList.Count > 0)
			{
				ArrayList duplicatePartsList = (ArrayList) candidatePartsList.Clone();
				duplicatePartsList.Sort(config);
				int lastStartGroupIndex = 0;
				int currentIndex = 1;
				int lastIndex = duplicatePartsList.Count;
				Part lastPart = (Part) duplicatePartsList[0];
				while (currentIndex < lastIndex)
				{
					Part currentPart = (Part) duplicatePartsList[currentIndex];
					double diff = config.ProportionalDifference(lastPart, currentPart);
					if (diff > similarityProportion)
					{
						// Keeps the closed run only if it holds at least two parts; a single part
						// is not a duplicate.
						if (lastStartGroupIndex < currentIndex - 1)
						{
							ArrayList newList = new ArrayList();
							for (int j = lastStartGroupIndex; j < currentIndex; j++)
							{
								Part item = (Part) duplicatePartsList[j];
								newList.Add(item);
							}
							partialResult.Add(newList);
						}
						lastStartGroupIndex = currentIndex;
					}
					currentIndex ++;
					lastPart = currentPart;
				}
				// The last run never meets a gap inside the loop, so it is closed here under the
				// same two-part rule.
				if (lastStartGroupIndex < lastIndex - 1)
				{
					ArrayList newList = new ArrayList();
					for (int j = lastStartGroupIndex; j < lastIndex; j++)
					{
						Part item = (Part) duplicatePartsList[j];
						newList.Add(item);
					}
					partialResult.Add(newList);
				}
			}
			return partialResult;
		}
		
		/// <summary>
		/// Runs the whole duplicate search, then returns one page of its clusters. With 7 clusters,
		/// StartGroup 5 and GroupCount 4, the count is min(4, 7-5) = 2, so clusters 5 and 6 are
		/// returned. If StartGroup is at or past the cluster count, both lists come back empty. The
		/// parts were already cached by the full query.
		/// </summary>
		public DuplicateFinderQueryResult RunPartialDuplicateFinderQuery(PartialDuplicateFinderQuery query)
		{
			DuplicateFinderQuery fullDuplicatesQuery = new DuplicateFinderQuery(query.QuerySimilarityConfiguration, query.SimilarityProportion);
			DuplicateFinderQueryResult fullQueryResult = RunDuplicateFinderQuery(fullDuplicatesQuery);
			DuplicateFinderQueryResult partialQueryResult = new DuplicateFinderQueryResult(new ArrayList(), new ArrayList());
			if (fullQueryResult.DuplicateClustersList.Count > query.StartGroup)
			{
				int groupCount = Math.Min(query.GroupCount, fullQueryResult.DuplicateClustersList.Count - query.StartGroup);
				ArrayList allRequestedDuplicatesClusters = fullQueryResult.DuplicateClustersList.GetRange(query.StartGroup, groupCount);
				for (int i = 0; i < allRequestedDuplicatesClusters.Count; i++)
				{
					ArrayList currentCluster = allRequestedDuplicatesClusters[i] as ArrayList;
					partialQueryResult.DuplicateClustersList.Add(currentCluster);
					for (int j = 0; j < currentCluster.Count; j++)
					{
						Part currentPart = currentCluster[j] as Part;
						partialQueryResult.DuplicatePartsList.Add(currentPart);
					}
				}
			}
			return partialQueryResult;			
		}
		
		#endregion

		
		
		#region Implementation of IObnoLioService.
		/// <summary>
		/// Any failure is swallowed, so the caller gets no sign that the part was not stored.
		/// </summary>
		public void PostPart(Part part)
		{
			try
			{
				remotePartsStoreManager.UpdatePartStore(part);
			}
			catch (Exception e)
			{
				// nothing to do, it's not possible to post the part
			}
		}

		public void UpdateDiretoriesInPartStore(ArrayList allDirectoriesInLibraryList)
		{
			remotePartsStoreManager.UpdatePartStoreDirectories(allDirectoriesInLibraryList);
		}
		
		public void PreparePartsStoreAccess()
		{
			remotePartsStoreManager.PreparePartsStoreAccess();
		}

		public int GetNumParts()
		{
			int numParts = remotePartsStoreManager.GetAllIndexedParts().Count;
			return numParts;
		}

		/// <summary>
		/// There is no try here, so an error from the lookup or from caching reaches the caller as
		/// a fault.
		/// </summary>
		public Part GetPart(int index)
		{
			Part part = remotePartsStoreManager.GetPart(index);
			part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
			return part;
		}

		/// <summary>
		/// A malformed or relative URI string makes the Uri constructor throw; that, or any lookup
		/// or caching failure, gives null.
		/// </summary>
		public Part RetrievePartFromUri(string uriString)
		{
			try
			{
				Uri uri = new Uri(uriString);
				Part part = remotePartsStoreManager.RetrivePartWithUri(uri);
				part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
				return part;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Pages through the store by name. A null inPart starts at the first part. Otherwise
		/// paging starts at the first part that sorts after inPart, or just past the first part
		/// that compares equal to it. Example: names A,B,C,D with inPart B stop at i=1 with
		/// comparison 0, so start is 2; asking for 5 gives min(5, 4-2) = 2 parts, C and D. If
		/// inPart sorts after every part, start stays -1 and the result is empty.
		/// </summary>
		public PartsInObnoLioResult GetPartsAlphabeticallyAfter(Part inPart, int numPartsToRetrieve)
		{
			ArrayList localCopyOfPartsToRunQueryOn = (ArrayList)remotePartsStoreManager.GetAllIndexedParts().Clone();
			if (localCopyOfPartsToRunQueryOn.Count == 0)
			{
				return new PartsInObnoLioResult();
			}

			AscendingAlphabeticNameConfiguration conf = new AscendingAlphabeticNameConfiguration(true);
			localCopyOfPartsToRunQueryOn.Sort(conf);

			int start = -1;
			if (inPart == null)
			{
				start = 0;
			}
			else
			{
				for (int i = 0; i < localCopyOfPartsToRunQueryOn.Count; i++)
				{
					Part current = localCopyOfPartsToRunQueryOn[i] as Part;
					// The sort and this search use the same comparer, so the first match is the
					// first position where inPart would fit.
					int comparison = conf.Compare(inPart, current);
					if (comparison <= 0)
					{
						start = comparison < 0 ? i : i+1;
						break;
					}
				}
			}

			if (start < 0)
			{
				return new PartsInObnoLioResult();
			}

			int count = Math.Min(numPartsToRetrieve, localCopyOfPartsToRunQueryOn.Count - start);

			ArrayList interestinPart = localCopyOfPartsToRunQueryOn.GetRange(start, count);
			PartsInObnoLioResult partsResult = new PartsInObnoLioResult();
			
			foreach (Part part in interestinPart)
			{
				part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
				partsResult.PartsInObnoLioResultList.Add(part);
			}

			return partsResult;
		}

		public void RemovePart(Part part)
		{
			// Only the Uri of the given part is used, so any Part carrying a matching Uri removes
			// the stored one.
			remotePartsStoreManager.RemovePartWithUri(part.Uri);
		}

		/// <summary>
		/// There is no try here, so one part failing to cache ends the whole call with a fault.
		/// </summary>
		public PartsInObnoLioResult LoadAllPartsInObnoLioBox()
		{
			PartsInObnoLioResult partsResult = new PartsInObnoLioResult();

			ArrayList localCopyOfPartsToRunQueryOn = (ArrayList)remotePartsStoreManager.GetAllIndexedParts().Clone();
			for (int i = 0; i < localCopyOfPartsToRunQueryOn.Count; i++)
			{
				Part part = localCopyOfPartsToRunQueryOn[i] as Part;
				part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
				partsResult.PartsInObnoLioResultList.Add(part);
			}

			return partsResult;
		}

		#endregion

		#region IObnoLioService Members


		/// <summary>
		/// If the server query throws, the empty TextQueryResult made above is returned. A failure
		/// while caching one part only skips that part.
		/// </summary>
		public TextQueryResult RunTextQuery(string textQuery)
		{
			TextQueryResult queryResult = new TextQueryResult();
			try
			{
				queryResult = remotePartsStoreManager.RunTextQueryInServer(textQuery);
				foreach (Part part in queryResult.TextQueryResultPartsList)
				{
					try
					{
						part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
					}
					catch (Exception e)
					{
						// nothing to do, just don't turn it into globally-cached meshes
					}
				}
			}
			catch (Exception e)
			{
				// nothing to do, just don't turn it into globally-cached meshes
			}
			return queryResult;
		}

		public TextQueryResult RunTextQueryWithMaxNumResults(string textQuery, int maxNumResults)
		{
			TextQueryResult queryResult = new TextQueryResult();
			try
			{
				// The server returns every match; the cap is applied here afterwards.
				queryResult = remotePartsStoreManager.RunTextQueryInServer(textQuery);
				int numPartsFound = queryResult.TextQueryResultPartsList.Count;
				if (numPartsFound > maxNumResults)
				{
					// With 12 matches and a maximum of 5, RemoveRange(5, 7) keeps the first five.
					// Truncating before the loop means only the kept parts are cached.
					queryResult.TextQueryResultPartsList.RemoveRange(maxNumResults, numPartsFound - maxNumResults);
				}
				foreach (Part part in queryResult.TextQueryResultPartsList)
				{
					try
					{
						part.MakeGloballyCached(Path.Combine(partsStorePath_, "Cache"), obnoLioFullAddress_);
					}
					catch (Exception e)
					{
						// nothing to do, just don't turn it into globally-cached meshes
					}
				}
			}
			catch (Exception e)
			{
				// nothing to do, just don't turn it into globally-cached meshes
			}
			return queryResult;
		}

		#endregion
	}
}
