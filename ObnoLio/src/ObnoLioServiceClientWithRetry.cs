using System;
using System.Collections.Generic;

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;

namespace ObnoLio
{
	/// <summary>
	/// Wraps the service client so that every call is tried once, and after any exception the
	/// client is rebuilt and the call repeated a single time.
	/// </summary>
	public class ObnoLioServiceClientWithRetry
	{
		private ObnoLioServiceClient service_;

		private ObnoLioDetails obnolioDetails_;

		public ObnoLioServiceClientWithRetry(ObnoLioDetails obnolioDetails)
		{
			obnolioDetails_ = obnolioDetails;
			SetupService();
		}

		/// <summary>
		/// The nested Faulted test can never be true here, because the outer check only lets Opened
		/// through.
		/// </summary>
		~ObnoLioServiceClientWithRetry()
		{
            if (service_ != null && service_.State == CommunicationState.Opened)
			{
                if (service_.State == CommunicationState.Faulted)
					service_.Abort();
				else
					service_.Close();
			}
		}

		public ObnoLioDetails Details
		{
			get 
			{
				return obnolioDetails_;
			}
		}

		/// <summary>
		/// True when there is no client or it is faulted, closing or closed; such a client cannot
		/// take calls.
		/// </summary>
		private bool NeedToResurrectService
		{
			get
			{
				bool result = false;
				if (service_ == null)
					result = true;
				else if (service_.State == CommunicationState.Faulted)
					result = true;
				else if (service_.State == CommunicationState.Closed
					||	service_.State == CommunicationState.Closing)
					result = true;
				return result;
			}
		}

		/// <summary>
		/// A faulted client is aborted first, because Close on a faulted channel throws.
		/// </summary>
		private void SetupService()
		{
			//if the service is faulted, abort it first
			if (service_ != null)
			{
				if (service_.State == CommunicationState.Faulted)
				{
					service_.Abort();
				}
			}			
			
			// A fresh client is always made, even when the old one is still open; the old one is
			// then left to the finalizer.
			service_ = new ObnoLioServiceClient();

			//URL where the service is sitting
			service_.Endpoint.Address = new EndpointAddress(obnolioDetails_.ServiceUrl);

			//use windows security to connect to the back end
			service_.ClientCredentials.Windows.ClientCredential.UserName = obnolioDetails_.UserName;
			// These credentials are applied before Open, because they cannot be changed once the
			// channel is open.
			service_.ClientCredentials.Windows.ClientCredential.Password = obnolioDetails_.Password;

			service_.Open();
		}

		public PartsInObnoLioResult LoadAllPartsInObnoLioBox()
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				PartsInObnoLioResult allPartsInObnoLioBoxList = service_.LoadAllPartsInObnoLioBox();

				return allPartsInObnoLioBoxList;
			}
			catch
			{
				// The retry sits outside the try, so a second failure goes straight to the caller.
				SetupService();
				PartsInObnoLioResult allPartsInObnoLioBoxList = service_.LoadAllPartsInObnoLioBox();

				return allPartsInObnoLioBoxList;
			}

		}

		public SimilarityAndClusteredQueryResult RunSimilarityAndClusterQuery(SimilarityAndClusteredQuery query)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				SimilarityAndClusteredQueryResult result = service_.RunSimilarityAndClusterQuery(query);

				return result;
			}
			catch
			{
				SetupService();
				SimilarityAndClusteredQueryResult result = service_.RunSimilarityAndClusterQuery(query);

				return result;
			}
		}

		public ClusteredQueryResult RunKMeansClusterQuery(KMeansClusterQuery query)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				ClusteredQueryResult result = service_.RunKMeansClusterQuery(query);

				return result;
			}
			catch
			{
				SetupService();
				ClusteredQueryResult result = service_.RunKMeansClusterQuery(query);

				return result;
			}
		}

		public DuplicateFinderQueryResult RunDuplicateFinderQuery(DuplicateFinderQuery query)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				DuplicateFinderQueryResult result = service_.RunDuplicateFinderQuery(query);

				return result;
			}
			catch
			{
				SetupService();
				DuplicateFinderQueryResult result = service_.RunDuplicateFinderQuery(query);

				return result;
			}
		}

		public DuplicateFinderQueryResult RunPartialDuplicateFinderQuery(PartialDuplicateFinderQuery query)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				DuplicateFinderQueryResult result = service_.RunPartialDuplicateFinderQuery(query);

				return result;
			}
			catch
			{
				SetupService();
				DuplicateFinderQueryResult result = service_.RunPartialDuplicateFinderQuery(query);

				return result;
			}
		}
	
		public void PostPart(Part part)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				// Calls that change data are repeated after a failure, so the first attempt may
				// already have been applied on the service.
				service_.PostPart(part);
			}
			catch
			{
				SetupService();
				service_.PostPart(part);
			}
		}

		public void UpdateDiretoriesInPartStore(System.Collections.ArrayList allDirectoriesInLibraryList)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				service_.UpdateDiretoriesInPartStore(allDirectoriesInLibraryList);
			}
			catch
			{
				SetupService();
				service_.UpdateDiretoriesInPartStore(allDirectoriesInLibraryList);
			}
		}

		public void PreparePartsStoreAccess()
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				service_.PreparePartsStoreAccess();
			}
			catch
			{
				SetupService();
				service_.PreparePartsStoreAccess();
			}
		}

		public int GetNumParts()
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				int result = service_.GetNumParts();

				return result;
			}
			catch
			{
				SetupService();
				int result = service_.GetNumParts();

				return result;
			}
		}

		public Part GetPart(int index)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				Part result = service_.GetPart(index);

				return result;
			}
			catch
			{
				SetupService();
				Part result = service_.GetPart(index);

				return result;
			}
		}

		public Part RetrievePartFromUri(string uriString)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				Part result = service_.RetrievePartFromUri(uriString);

				return result;
			}
			catch
			{
				SetupService();
				Part result = service_.RetrievePartFromUri(uriString);

				return result;
			}
		}

		public PartsInObnoLioResult GetPartsAlphabeticallyAfter(Part inPart, int numPartsToRetrieve)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				PartsInObnoLioResult result = service_.GetPartsAlphabeticallyAfter(inPart, numPartsToRetrieve);

				return result;
			}
			catch
			{
				SetupService();
				PartsInObnoLioResult result = service_.GetPartsAlphabeticallyAfter(inPart, numPartsToRetrieve);

				return result;
			}
		}

		public void RemovePart(Part part)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				service_.RemovePart(part);
			}
			catch
			{
				SetupService();
				service_.RemovePart(part);
			}
		}

		public TextQueryResult RunTextQuery(String textQuery)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				TextQueryResult result = service_.RunTextQuery(textQuery);

				return result;
			}
			catch (Exception e)
			{
				SetupService();
				TextQueryResult result = service_.RunTextQuery(textQuery);

				return result;
			}
		}

	    public TextQueryResult RunTextQueryWithMaxNumResults(String textQuery, int maxNumResults)
		{
			//have a few attempts at starting the ObnoLio Service
			if (NeedToResurrectService)
				SetupService();

			try
			{
				TextQueryResult result = service_.RunTextQueryWithMaxNumResults(textQuery, maxNumResults);

				return result;
			}
			catch (Exception e)
			{
				SetupService();
				TextQueryResult result = service_.RunTextQueryWithMaxNumResults(textQuery, maxNumResults);

				return result;
			}
		}

		/// <summary>
		/// Fetches all parts in alphabetical pages of 500, each page starting after the last part
		/// of the previous one.
		/// </summary>
		public System.Collections.ArrayList GetAllIndexedParts()
		{
			int numPartsToGrab = 500;

			// get the first 500 parts alphabetically
			PartsInObnoLioResult result;
			System.Collections.ArrayList returnArrayList = new System.Collections.ArrayList();
			
			// A null start part asks for the first page.
			result = this.GetPartsAlphabeticallyAfter(null, numPartsToGrab);
			returnArrayList.AddRange(result.PartsInObnoLioResultList);

			// if there are more parts to get, get the rest from each block of 500 at a time
			while (result.PartsInObnoLioResultList.Count == numPartsToGrab)
			{
				System.Collections.ArrayList resultArrayList = result.PartsInObnoLioResultList;
				
				// take the last part in each group of 500
				Part startPart = resultArrayList[resultArrayList.Count - 1] as Part;
				result = this.GetPartsAlphabeticallyAfter(startPart, numPartsToGrab);
				returnArrayList.AddRange(result.PartsInObnoLioResultList);
			}

			return returnArrayList;
        }
	}
}
