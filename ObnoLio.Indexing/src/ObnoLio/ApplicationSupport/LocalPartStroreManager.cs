/*
 * Keeps a PartsStore in step with files on disk, keyed by the file's full-path Uri. IndexerQueue's
 * Run calls UpdateResource for existing files and DeleteResource for vanished ones, and both hold
 * runningLock, so only one of them changes the store at a time through this instance. The load
 * methods split files into already indexed parts and unindexed FileInfos, and build and add parts
 * for the latter. PrepareBatchLoad and FinishBatchLoad pass straight through to the store.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;

namespace ObnoLio.ApplicationSupport
{
	public class LocalPartStroreManager
	{				
		/// <summary>
		/// Taken only by DeleteResource and UpdateResource; the load methods run without it.
		/// </summary>
		private object runningLock = new object();
		
		private PartsStore partsStore_;

		public LocalPartStroreManager(PartsStore partsStore)
		{
			partsStore_ = partsStore;
		}
		
		/// <summary>
		/// Compares the stored Length and LastWriteTime properties with the file; a stored length
		/// of 2048 against a file now 2050 bytes long gives false, which makes UpdateResource
		/// rebuild the part.
		/// </summary>
		private bool isPartUptoDate(Part part, FileInfo fileInfo)
		{
	
		    // Both stored values are parsed with the invariant culture, so they must have been
		    // written the same way; a missing or malformed value throws. A file deleted meanwhile
		    // is not up to date.
		    if (fileInfo.Exists && long.Parse(part.PropertySet.GetValue("Length"), CultureInfo.InvariantCulture) == fileInfo.Length 
				&& DateTime.Parse(part.PropertySet.GetValue("LastWriteTime"), CultureInfo.InvariantCulture) 
				== fileInfo.LastWriteTime)
			{				
				return true;				
			}		
		    else 
			{
				return false;
			}
		}
		
		public virtual ArrayList LoadAllIndexedParts()
		{
			// A store of null yields an empty list, never null.
			if(partsStore_ != null)
				return partsStore_.AllIndexedParts;
			return new ArrayList();
		}


		/// <summary>
		/// Returns indexed parts from the input file infos and other FileInfos not loaded
		/// </summary>
		public virtual PartLoadResult LoadPartsIfIndexed(ArrayList inFileInfos)
		{
			ArrayList foundParts = new ArrayList();	
			ArrayList notFoundFileInfos = new ArrayList();
			
			// Implementation for finding the returning indexed parts & unindexed fileinfos
			for (int fileInfoRunner = 0; fileInfoRunner < inFileInfos.Count; fileInfoRunner++)
			{
				FileInfo fileInfo = (FileInfo) inFileInfos[fileInfoRunner];
			
				// Only supported file formats are added.
				string extension = "";
				// Files whose extension is not accepted go into neither list, so the two lists
				// together can hold fewer entries than the input.
				if (MeshLoader.AcceptsExtension(fileInfo.FullName, out extension))
				{
					Part foundPart = LoadPartIfIndexed(fileInfo);
					if (foundPart != null)
					{
						foundParts.Add(foundPart);
					}
					else
					{
						notFoundFileInfos.Add(fileInfo);
					}
				}
			}
			
			// Create result structure
			return (new PartLoadResult {LoadedPartsList = foundParts, UnindexedFileInfoList = notFoundFileInfos});
		}

		
		protected Part LoadPartIfIndexed(FileInfo inFileInfo)
		{
			Part retrievedPart = null;
		    if (partsStore_ != null)
			{
				retrievedPart = partsStore_.RetrievePart(new Uri(inFileInfo.FullName));
			}
			return retrievedPart;
		}
		
		public Part LoadUnindexedPart(System.IO.FileInfo inFileInfo)
		{			
				string extension = "";
				
				// This single-file loader checks the extension first, while LoadUnindexedParts
				// builds every file it is given.
				if (MeshLoader.AcceptsExtension(inFileInfo.FullName, out extension))
				{					
					// Any exception from building or adding ends in a null return.
					try
					{
						CrashSafeFileSystemPartFactory csFileSystemLoader = new CrashSafeFileSystemPartFactory();
						Part indexingPart =
							csFileSystemLoader.CreatePart(
							inFileInfo,
							true, // generateMesh
							true, // generateImage
							true);// generateProperties
				
						partsStore_.AddPart(indexingPart);
						return indexingPart;
					
					}
					catch (MeshLoadException) { }
					catch (PartLoadException) { }
					catch (System.Exception) { }
				}
			
			return null;
		}
		
		/// <summary>
		/// Each file is built and added on its own, so one failure skips only that file and the
		/// loop goes on.
		/// </summary>
		public virtual ArrayList LoadUnindexedParts(System.IO.FileInfo[] inFileInfos)
		{
			ArrayList returnedParts = new ArrayList();
			for (int fileInfoRunner = 0; fileInfoRunner < inFileInfos.Length; fileInfoRunner++)
			{
				FileInfo fileInfo = inFileInfos[fileInfoRunner];
				try
				{
					CrashSafeFileSystemPartFactory csFileSystemLoader = new CrashSafeFileSystemPartFactory();
					Part indexingPart =
						csFileSystemLoader.CreatePart(
						fileInfo, 
						true, // generateMesh
						true, // generateImage
						true);// generateProperties
					
					// Each part is added here, one at a time.
					partsStore_.AddPart(indexingPart);
					
					if (indexingPart != null)
					{
						returnedParts.Add(indexingPart);
					}
				}
				catch (MeshLoadException) { }
				catch (PartLoadException) { }
				catch (System.Exception) { }
			}
			
			return returnedParts;
		}
		
		public bool DeleteResource(FileInfo fileInfoToRemove)
		{
			lock(runningLock)
			{
		        // A null FileInfo returns false without touching the store.
		        if (fileInfoToRemove == null) return false;
						
				Uri uriToRemove = new System.Uri(fileInfoToRemove.FullName);								
				partsStore_.RemovePartWithUri(uriToRemove);
				// Returns false even after removing, so Run treats the entry as not done, reports
				// it as "Checking" and sleeps LowWait.
				return false;
			}
		}
		
		public bool UpdateResource(FileInfo fileInfoToUpdate)
		{
			lock(runningLock)
			{
				if (fileInfoToUpdate == null) return false;
						
				Uri uriToUpdate = new Uri(fileInfoToUpdate.FullName);
		
		        // Three outcomes follow: absent, the part is built and added and true is returned;
		        // present but stale, it is removed and rebuilt; present and current, the store is
		        // left as is and false is returned.
		        Part retrievedPart = partsStore_.RetrievePart(uriToUpdate);		
				if(retrievedPart == null)
				{
					// the part is not in the index yet, create a new part instead
					try
					{
						CrashSafeFileSystemPartFactory csFileSystemLoader = new CrashSafeFileSystemPartFactory();
						Part testPart = 
							csFileSystemLoader.CreatePart(
							fileInfoToUpdate,
							true, // generateMesh
							true, // generateImage
							true);// generateProperties
					
						partsStore_.AddPart(testPart);
						return true;
		
					}
					catch (MeshLoadException) { return false;}
					catch (PartLoadException){ return false;}
					catch (System.Exception) {	return false; }
				}
				else
				{					
					if(!isPartUptoDate(retrievedPart, fileInfoToUpdate))
					{
						// The old part is removed before the rebuild, so if building throws, false
						// is returned and the file stays out of the store until a later update
						// succeeds.
						partsStore_.RemovePartWithUri(uriToUpdate);
						try
						{
							CrashSafeFileSystemPartFactory csFileSystemLoader = new CrashSafeFileSystemPartFactory();
							Part testPart = 
								csFileSystemLoader.CreatePart(
								fileInfoToUpdate,
								true, // generateMesh
								true, // generateImage
								true);// generateProperties

							partsStore_.AddPart(testPart);
							return true;

						}
						catch (MeshLoadException) { return false;}
						catch (PartLoadException){ return false;}
						catch (System.Exception) {	return false; }						
					}
				}
				// Reached only when the stored part is still up to date.
				return false;
			}
		}
		
		public void PrepareBatchLoad()
		{
			partsStore_.PrepareBatchLoad();
		}
		
		public void FinishBatchLoad()
		{
			partsStore_.FinishBatchLoad();
		}
	}

    /// <summary>
    /// Returned by LoadPartsIfIndexed: parts found in the store, and the accepted files not found
    /// there.
    /// </summary>
    public struct PartLoadResult 
    {
		public ArrayList LoadedPartsList;		
		public ArrayList UnindexedFileInfoList;    
	}
}
