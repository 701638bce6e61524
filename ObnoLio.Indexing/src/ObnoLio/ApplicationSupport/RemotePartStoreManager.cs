using System;
using System.Collections;

namespace ObnoLio.ApplicationSupport 
{
	/// <summary>
	/// Summary description for RemotePartStoreManager.
	/// </summary>
	public class RemotePartStoreManager 
	{
		PartsStore partsStore_;

		readonly object runningLock = new object();

		public RemotePartStoreManager(PartsStore partsStore)
		{
			partsStore_ = partsStore;
		}

		/// <summary>
		/// Returns one entry per input part, in input order. It uses the indexed copy when that
		/// copy is up to date. Otherwise it uses the input part, subscribed so that it is stored
		/// once its mesh or bitmap loads.
		/// </summary>
		public virtual ArrayList LoadPartsWhereIndexed(ArrayList inPartsList) 
		{
			ArrayList loadedPartsToReturn = new ArrayList();

			for (int counter=0; counter<inPartsList.Count; counter++) 
			{
				// see if we can find an indexed part.
				Part curPart = (Part)inPartsList[counter];

				Part indexedPart = partsStore_.RetrievePart(curPart.Uri);

				if (indexedPart != null) 
				{
					if (!Part.IsPartUptoDate(curPart, indexedPart)) 
					{
						// Both events share one handler. Whichever fires first removes both
						// subscriptions and passes the part to UpdatePartStore.
						curPart.MeshLoaded += new MeshLoadedEventHandler(onMeshOrBitmapLoaded);
						curPart.BitmapLoaded += new BitmapLoadedEventHandler(onMeshOrBitmapLoaded);
							loadedPartsToReturn.Add(curPart);
					} 
					else 
					{
						loadedPartsToReturn.Add(indexedPart);
					}
				} 
				else 
				{
					curPart.MeshLoaded += new MeshLoadedEventHandler(onMeshOrBitmapLoaded);
					curPart.BitmapLoaded += new BitmapLoadedEventHandler(onMeshOrBitmapLoaded);
					loadedPartsToReturn.Add(curPart);
				}
			}

			return loadedPartsToReturn;
		}

		void onMeshOrBitmapLoaded(object sender, EventArgs e)
		{
			// if we're a remote configuration, we MUST await the loading
			Part curPart = null;
			// Failures while storing are swallowed so they never reach the loader that raised the
			// event.
			try 
			{ 
				curPart = sender as Part;
				if (curPart != null) 
				{
					// A new delegate still unsubscribes because delegate equality compares the
					// target and the method.
					curPart.MeshLoaded -= new MeshLoadedEventHandler(onMeshOrBitmapLoaded);
					curPart.BitmapLoaded -= new BitmapLoadedEventHandler(onMeshOrBitmapLoaded); 
				}  
				UpdatePartStore(curPart);
			} 
			catch 
			{
			}
		}        

		public void UpdatePartStoreDirectories(ArrayList allDirectoriesInLibraryList) 
		{
			// when the library changes,
			// - we should (eventually) delete parts corresponding to removed drectories
			lock (runningLock) 
			{  
				// Build the list of parts that would need to be removed
				ArrayList alreadyIndexedParts = partsStore_.AllIndexedParts;
				// A part is removed when its DirectoryName is not in the library list.
				// ArrayList.Contains compares strings exactly and case-sensitively.
				foreach (Part curPart in (ArrayList)alreadyIndexedParts.Clone()) 
				{
					string partDirectory = curPart.PropertySet.GetValue("DirectoryName");
					if (!allDirectoriesInLibraryList.Contains(partDirectory)) 
					{
						partsStore_.RemovePartWithUri(curPart.Uri);
					}
				}
			}
			}

		public void UpdatePartStore(Part inPart) 
		{
			// the aim of this lock is to protect PartsStore from inappropriate
			// updates and insertions.

		
			lock (runningLock) 
			{
				try 
				{
					// The existing entry is removed before the new one is added, so this path
					// never leaves two entries for one Uri. An up-to-date part is left untouched.
					if (partsStore_.IsIndexed(inPart.Uri)) 
					{ 
						Part indexedPart = partsStore_.RetrievePart(inPart.Uri);

						// Should we re-index?? (sometimes this might be a duplicate set off?
						if (!Part.IsPartUptoDate(inPart, indexedPart)) 
						{
							partsStore_.RemovePartWithUri(indexedPart.Uri);
							partsStore_.AddPart(inPart);
						} 
						// else: don't update an up-to-date part.
					} 
					else 
					{      
						partsStore_.AddPart(inPart);
					}
				} 
				catch (Exception) 
				{
				}
			}
		}

		public ArrayList GetAllIndexedParts() 
		{
			return partsStore_.AllIndexedParts;
		}

		public void ClearPartsStore() 
		{
			partsStore_.Clear();
		}

		public void PreparePartsStoreAccess() 
		{
			if (partsStore_ != null) 
			{
				partsStore_.PreparePartsStoreAccess();
			}
		}

		public Part GetPart(int index) 
		{
			Part retVal = null;
			if (partsStore_ != null) 
			{
				// index is a position in AllIndexedParts; an index out of range throws
				// ArgumentOutOfRangeException.
				retVal = partsStore_.AllIndexedParts[index] as Part;
			} 
			return retVal;
		}

		public void RemovePartWithUri(Uri uri) 
		{
			if (partsStore_ != null) 
			{
				partsStore_.RemovePartWithUri(uri);
			}
		}

		public Part RetrivePartWithUri(Uri uri)
		{
			Part retVal = null;
			if (partsStore_ != null)
			{
				retVal = partsStore_.RetrievePart(uri);
			}
			return retVal;
		}

		public TextQueryResult RunTextQueryInServer(string textQuery) 
		{
			TextQueryResult retVal = partsStore_.RunTextQueryInServer( textQuery);

			return retVal;
		}

	}
}
