/*
 * Keeps parts searchable by pairing a Lucene index with a PartsSaver file. Each added part is
 * written to the saver, which returns a numeric location, and that location is stored in the
 * part's Lucene document so that search hits can be turned back into Part objects. Writers open
 * per call, or stay open for a batch between PrepareBatchLoad and FinishBatchLoad, and counters of
 * added parts trigger periodic merges, commits and saver saves. Text queries combine term,
 * wildcard, fuzzy and parsed clauses over two fields. TokenExtractorSoftBreak is a token filter
 * that splits each token at positions reported by SoftBreakTester objects.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Lucene.Net.Analysis.Obnolio;
using Lucene.Net.Analysis.TokenAttributes;

namespace ObnoLio
{
	public class PartsStore
	{
        /// <summary>
        /// Thresholds checked by performMaintainanceIfNeeded: a full merge after every 500 adds, a
        /// commit after every 100, and a saver purge once 2000 removals have been counted.
        /// </summary>
        private const int MAX_WRITER_OPTIMIZE_INTERVAL_COUNT = 500;
        private const int MAX_WRITER_COMMIT_INTERVAL_COUNT = 100;
        private const int MAX_PARTS_REMOVED_BEFORE_PARTSAVER_PURGE = 2000;

        #region locks and events

        /// <summary>
        /// Guards every index and list operation. C# locks are reentrant, so methods holding it can
        /// call OpenIndexWriter and CreateDocument, which take it again.
        /// </summary>
        private object runningLock_ = new object();
		public event NumPartsInIndexChangedEventHandler NumPartsInIndexChanged;

		#endregion locks and events

		#region private data members
		/// <summary>
		/// While true, the next read of AllIndexedParts rebuilds allPartsList from the index; while
		/// false, adds append to that list directly.
		/// </summary>
		private bool needToLoadAllParts = true;

		private DirectoryInfo indexDirectory_ = null;

		private int writerOptimizeIntervalCount_ = 0;
		private int writerCommitIntervalCount_ = 0;
		private int numRemovedParts_ = 0;
		/// <summary>
		/// Holds the serialized parts in "parts.ss"; the location it returns for each part is the
		/// only link between a Lucene document and its Part.
		/// </summary>
		private PartsSaver partSaver_ = null;
		private IndexWriter writer_ = null;
		/// <summary>
		/// When true, AddPart uses the shared writer_ from PrepareBatchLoad and leaves it open
		/// instead of opening and disposing its own.
		/// </summary>
		private bool inBatchMode_ = false;
		
		#endregion
		
		#region standard stuff

		/// <summary>
		/// The index is opened or created first, so the index directory exists before the saver
		/// file is placed inside it.
		/// </summary>
		public PartsStore(System.IO.DirectoryInfo inIndexDirectory)
		{
			InitializeIndexDirAndIndexWriter(inIndexDirectory);
            partSaver_ = new PartsSaver(Path.Combine(inIndexDirectory.FullName, "parts.ss"));
		}

		/// <summary>
		/// Method to initialize Index directory and IndexWriter.
		/// The call of this method either during initilization of this objects or is required to re-initialize parameters
		/// related to IndexWriter
		/// </summary>
		/// <param name="inIndexDirectory"></param>
		private void InitializeIndexDirAndIndexWriter(DirectoryInfo inIndexDirectory)
		{
			indexDirectory_ = inIndexDirectory;
			writerOptimizeIntervalCount_ = 0;
			writerCommitIntervalCount_ = 0;

			// Opening, merging to one segment and committing once ensures an index exists on disk,
			// so later DirectoryReader.Open calls find one.
			IndexWriter writer = OpenIndexWriter(indexDirectory_);
			writer.ForceMerge(1);
			writer.Commit();
			writer.Dispose();
            // Parts are cached under this "Cache" folder by AddPart through MakeLocallyCached.
            cachePath_ = Path.Combine(inIndexDirectory.FullName, "Cache");
            if (!System.IO.Directory.Exists(cachePath_))
            {
               System.IO.Directory.CreateDirectory(cachePath_);
            }
		}

		/// <summary>
		/// The saver is closed only when the garbage collector finalizes this object.
		/// </summary>
		~PartsStore()
		{
			partSaver_.Close();
		}

		#endregion standard stuff

		#region private methods

		/// <summary>
		/// Opens the directory in append mode and recovers from an IOException in three ways. A
		/// missing directory is created with a fresh index. A locked index is unlocked and
		/// reopened, with a fresh index if that also fails. Any other failure gets a fresh index.
		/// Existence is checked on the indexDirectory_ field, not the argument; every shown caller
		/// passes that field.
		/// </summary>
		private IndexWriter OpenIndexWriter(DirectoryInfo directory)
		{
			lock(runningLock_)
			{
				IndexWriter writer;
				try
				{
					writer = OpenIndexWriter(directory,false);
                  
				}
				catch(System.IO.IOException)
				{
					if(!indexDirectory_.Exists)
					{
						indexDirectory_.Create();
						writer = OpenIndexWriter(directory, true);
					}
					else
					{
                      
						if(IndexWriter.IsLocked(FSDirectory.Open(directory.FullName)))
						{
							try
							{
								IndexWriter.Unlock(FSDirectory.Open(directory.FullName));
								writer = OpenIndexWriter(directory,false);
							}
							catch 
							{
								indexDirectory_.Create();
								writer = OpenIndexWriter(directory, true);
							}

						}
						else
						{
							// OpenMode.CREATE overwrites an existing index, so this branch leaves
							// an empty index in place of the old documents.
							indexDirectory_.Create();
							writer = OpenIndexWriter(directory, true);
						}
					}
				}

				return writer;
			}
		}

		private IndexWriter OpenIndexWriter(DirectoryInfo directory, bool createNewIndex)
		{
            // Every writer uses CADFileNameAnalyzer at LUCENE_48; the flag picks OpenMode.CREATE
            // (new or overwritten index) or APPEND (keep existing documents).
            return new IndexWriter(FSDirectory.Open(directory.FullName), new IndexWriterConfig(LuceneVersion.LUCENE_48, new CADFileNameAnalyzer()) { OpenMode = createNewIndex ? OpenMode.CREATE : OpenMode.APPEND });
		}

		/// <summary>
		/// Called after each add, with the writer that is currently open. Because the commit
		/// counter resets every 100 adds, at the 500th add both branches run: a full merge, a
		/// commit and a saver save, then another commit and save. PurgePartSaver runs only when
		/// numRemovedParts_ reaches its threshold.
		/// </summary>
		private void performMaintainanceIfNeeded(IndexWriter inWriter)
		{
			if(writerOptimizeIntervalCount_ >= MAX_WRITER_OPTIMIZE_INTERVAL_COUNT)
			{
				inWriter.ForceMerge(1);
				writerOptimizeIntervalCount_ = 0;
				inWriter.Commit();
				partSaver_.Save();
			}
			if (writerCommitIntervalCount_ >= MAX_WRITER_COMMIT_INTERVAL_COUNT)
			{
				writerCommitIntervalCount_ = 0;
				inWriter.Commit();
				partSaver_.Save();
			}
			if (numRemovedParts_ >= MAX_PARTS_REMOVED_BEFORE_PARTSAVER_PURGE)
			{
				PurgePartSaver();
				numRemovedParts_ = 0;
			}
		}
		#endregion
		#region public methods


		/// <summary>
		/// Must be called before FinishBatchLoad, which disposes writer_; the writer stays open
		/// across every AddPart until then.
		/// </summary>
		public void PrepareBatchLoad()
		{
            inBatchMode_ = true;
			writer_ = OpenIndexWriter(indexDirectory_);
		}

		/// <summary>
		/// Disposes the shared batch writer; AddPart then goes back to opening its own writer per
		/// call.
		/// </summary>
		public void FinishBatchLoad()
		{
			writer_.Dispose();
			inBatchMode_ = false;
		}


		/// <summary>
		/// Order per part: it caches the part locally, stores it in the saver to get its location,
		/// and indexes a document holding that location. It then counts the add, runs maintenance,
		/// and updates the in-memory list and event. Outside batch mode the writer is disposed on
		/// every call.
		/// </summary>
		public void AddPart(Part inPart)
		{
			lock(runningLock_)
			{
				IndexWriter writer;
				if(!inBatchMode_)
				{
						writer = OpenIndexWriter(indexDirectory_);
					}
					else
					{
						writer = writer_;
					}
            inPart.MakeLocallyCached(cachePath_);
				long location = partSaver_.Add(inPart);
				writer.AddDocument(CreateDocument(inPart, location));
				++writerOptimizeIntervalCount_;
				++writerCommitIntervalCount_;
				performMaintainanceIfNeeded(writer);
				// If the list has not been loaded yet it is left alone, because the next
				// AllIndexedParts read loads it from the index.
				if(!needToLoadAllParts)
				{
					allPartsList.Add(inPart);
				}
                
				if(!inBatchMode_)
				{
					writer.Dispose();
				}

				OnNumPartsInIndexChanged();
			}
		}

		/// <summary>
		/// Removes every in-memory part whose Uri equals inUri, calling CleanUp on each, then
		/// deletes the matching Lucene documents. Reading AllIndexedParts here can trigger a full
		/// load first. Entries in the saver file are not removed.
		/// </summary>
		public void RemovePartWithUri(Uri inUri)
		{
			lock(runningLock_)
			{
				
				// Removal works on the shared list while the loop walks a copy, which avoids
				// modifying the collection being enumerated.
				ArrayList cloneOfAllParts = (ArrayList)(AllIndexedParts.Clone());
				foreach(Part part in cloneOfAllParts)
				{
					if(part.Uri == inUri)
					{
						AllIndexedParts.Remove(part);
						part.CleanUp();
					}
				}
				deleteDocumentsWithUri(inUri);
				OnNumPartsInIndexChanged();
			}
		}

		/// <summary>
		/// Adds a whole list through one writer opened for this call. Unlike AddPart, it does not
		/// call MakeLocallyCached and does not use the batch writer_. NumPartsInIndexChanged fires
		/// once per part.
		/// </summary>
		public void AddParts(ArrayList partsList)
		{
			lock(runningLock_)
			{
				IndexWriter writer = OpenIndexWriter(indexDirectory_);

				foreach(Part part in partsList)
				{
					long location = partSaver_.Add(part);
					writer.AddDocument(CreateDocument(part, location));
					++writerOptimizeIntervalCount_;
					++writerCommitIntervalCount_;
					performMaintainanceIfNeeded(writer);
					if(!needToLoadAllParts)
					{
						allPartsList.Add(part);
					}
					OnNumPartsInIndexChanged();
				}

				writer.Dispose();
			}
		}

		/// <summary>
		/// Deletes through an IndexWriter; a null URI opens and closes the writer and deletes
		/// nothing.
		/// </summary>
		private void deleteDocumentsWithUri(Uri uriToDelete)
		{
			lock(runningLock_)
			{
				IndexWriter writer = OpenIndexWriter(indexDirectory_);
				try
				{
					if(uriToDelete != null)
					{
						// Deletion matches the exact AbsoluteUri string in the "uri" field, not
						// the tokenised field.
						Term term = new Term("uri",uriToDelete.AbsoluteUri);
						writer.DeleteDocuments(term);
					}
				}
				finally
				{
					writer.Dispose();
				}
			}
		}

		/// <summary>
		/// uriToCheck must not be null: AbsoluteUri is read before any check. A fresh reader is
		/// opened per call, so only committed documents are seen.
		/// </summary>
		public bool IsIndexed(Uri uriToCheck)
		{
			lock(runningLock_)
			{
				IndexReader reader = DirectoryReader.Open(FSDirectory.Open(indexDirectory_.FullName));

				IndexSearcher searcher = new IndexSearcher(reader);
				try
				{
					BooleanQuery booleanQuery = new BooleanQuery();
					Term term = new Term("uri",uriToCheck.AbsoluteUri);
					booleanQuery.Add(new TermQuery(term),Occur.SHOULD);
					ScoreDoc[] hits = searcher.Search(booleanQuery, int.MaxValue).ScoreDocs;
					int numHits = hits.Length;
					reader.Dispose();
					return numHits > 0;
				}
				finally
				{
					reader.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns null for a null URI, for no match, or when the saver returns nothing. With
		/// several matches it returns the first in hit order.
		/// </summary>
		public Part RetrievePart(Uri uriToRetrieve)
		{
			lock(runningLock_)
			{
				IndexReader reader = DirectoryReader.Open(FSDirectory.Open(indexDirectory_.FullName));

				IndexSearcher searcher = new IndexSearcher(reader);
				ArrayList partslist = new ArrayList();
				Part part = null;
				try
				{
					if(uriToRetrieve != null)
					{
						Term term = new Term("uri",uriToRetrieve.AbsoluteUri);
						TermQuery query = new TermQuery(term);
						ScoreDoc[] hits = searcher.Search(query, int.MaxValue).ScoreDocs;
						partslist = ConvertHitsToParts(hits, searcher);
						if(partslist.Count > 0)
						{
							part = partslist[0] as Part;
						}
					}
				}
				finally
				{
					reader.Dispose();
				}

				return part;
			}
      
		}

        private string cachePath_;

		/// <summary>
		/// Builds one BooleanQuery of SHOULD clauses, so a document matching any clause is a hit.
		/// Each analyzer token adds wildcard or term clauses; the raw text adds fuzzy clauses; and
		/// the text with special characters removed adds parsed clauses. Hits are mapped back to
		/// parts through their stored locations.
		/// </summary>
		public ArrayList RunTextQuery(string queryText)
		{
			lock(runningLock_)
			{
				ArrayList partslist = new ArrayList();
				 IndexReader reader = DirectoryReader.Open(FSDirectory.Open(indexDirectory_.FullName));

				 IndexSearcher searcher = new IndexSearcher(reader);

                 CADFileNameAnalyzer cFileNameAnalyzer = new CADFileNameAnalyzer();
					 
				 // Search both the tokenised uri field and the searchable text field.
				 string uriPartField = "uri_tokenised";
				 string searchTextField = "SearchableText";

				 StringReader stringReader = new StringReader(queryText);
				 // The text is split with the same analyzer used for indexing, so query tokens
				 // match how names were tokenised at index time.
				 TokenStream tokenStream = cFileNameAnalyzer.GetTokenStream("",stringReader);
				 ICharTermAttribute termAtt = tokenStream.AddAttribute<ICharTermAttribute>();
				 tokenStream.Reset();

				 BooleanQuery boolQuery = new BooleanQuery();
					 
				 bool tokenParam;
				 tokenParam = tokenStream.IncrementToken();
				
				 while(tokenParam)
				 {
                    string tokenText = termAtt.ToString();

					// if the word itself starts with ( *) then just remove the wildcard character in the starting.
					if(tokenText.StartsWith("*"))
					{
						String[] starArray = {"*"};
						tokenText = tokenText.TrimStart(starArray[0].ToCharArray());
					}
                    // For example, if the analyzer yields the token *bolt*, the leading star is
                    // trimmed to bolt*, which still contains a star and becomes a trailing
                    // wildcard on both fields.
                    if (tokenText.Contains("*"))
                    {
						WildcardQuery queryDesc = new WildcardQuery(new Term(uriPartField, tokenText));
						boolQuery.Add (queryDesc, Occur.SHOULD);

						WildcardQuery queryDesc1 = new WildcardQuery(new Term(searchTextField, tokenText));
						boolQuery.Add(queryDesc1, Occur.SHOULD);
					}
					else
					{

						TermQuery termQuery = new TermQuery(new Term(uriPartField, termAtt.ToString()));
						boolQuery.Add(termQuery, Occur.SHOULD);

						TermQuery termQuery1 = new TermQuery(new Term(searchTextField, termAtt.ToString()));
						boolQuery.Add(termQuery1, Occur.SHOULD);
					}
					 tokenParam = tokenStream.IncrementToken();
				 }
				 tokenStream.End();
				 tokenStream.Dispose();
				// Add a fuzzy query to the expression, in case spelling was bad
				
				Lucene.Net.Search.Query fq = new FuzzyQuery(new Term(uriPartField, queryText), FuzzyQuery.SingleToEdits((float)0.6, queryText.Length));
				boolQuery.Add(fq, Occur.SHOULD);
				Lucene.Net.Search.Query fq1 = new FuzzyQuery(new Term(searchTextField, queryText), FuzzyQuery.SingleToEdits((float)0.6, queryText.Length));
				boolQuery.Add(fq1, Occur.SHOULD);

				// Remove Special Characters from the searchString as QueryParser Fails for special characters.
				queryText = RemoveSpecialCharacters(queryText);
				// If nothing remains after stripping, it disposes the reader and returns the empty
				// list without running any of the clauses built above.
				if(queryText == "")
				{
					reader.Dispose();
				}
				else
				{
					// Characters outside the removed set, such as ':' or '~', still reach
					// QueryParser and are read as query syntax.
					Lucene.Net.Search.Query query = new QueryParser(LuceneVersion.LUCENE_48,uriPartField,cFileNameAnalyzer).Parse (queryText); 
                    boolQuery.Add(query, Occur.SHOULD);

					Lucene.Net.Search.Query query1 = new QueryParser(LuceneVersion.LUCENE_48,searchTextField,cFileNameAnalyzer).Parse(queryText);
					boolQuery.Add(query1, Occur.SHOULD);

					ScoreDoc[] hits = searcher.Search(boolQuery, int.MaxValue).ScoreDocs;

					partslist = ConvertHitsToParts(hits, searcher);
						
					reader.Dispose();
				}
				return partslist;
			
			}
		}

		public TextQueryResult RunTextQueryInServer(string queryText)
		{
			TextQueryResult textQueryResult = new TextQueryResult();
			ArrayList textQueryResultPartsList = RunTextQuery(queryText);
			if(textQueryResultPartsList != null)
			{
				textQueryResult.TextQueryResultPartsList = textQueryResultPartsList;
			}

			return textQueryResult;
		}
      
		/// <summary>
		/// Adds the fixed fields from PartFields, then one stored "SearchableText" field per
		/// property value. The location field lets ConvertHitsToParts find the part again.
		/// </summary>
		private Document CreateDocument(Part part, long location)
		{
			lock(runningLock_)
			{
				PartFields partFields = new PartFields(part, location);
				Field fieldUri = partFields.Uri;
				Field fieldName = partFields.Name;
				Field fieldCreated = partFields.Created;
				Field fieldModified = partFields.Modified;
				Field fieldLength = partFields.Length;
				Field fieldLocation = partFields.Location;
		
				Document doc = new Document();
				doc.Add(fieldUri);				
				doc.Add(partFields.UriTokenised);
				doc.Add(fieldName);				
				doc.Add(fieldCreated);
				doc.Add(fieldModified);
				doc.Add(fieldLength);
				doc.Add(fieldLocation);

				ArrayList searchableFieldValues = new ArrayList();
				ArrayList cloneOfProperties =  part.PropertySet.GetCloneOfAllProperties();

				// Reads a clone of the properties, so changes to the part's property set during
				// indexing do not affect this loop.
				foreach(PropertyNameValue pnv in cloneOfProperties)
				{
                    string propertyName_ = pnv.Name;
                    if (!isIgnoredPropertyForTextIndexing(propertyName_))
                    {
                        searchableFieldValues.Add(pnv.Value);
                    }
				}
				if(searchableFieldValues != null)
				{
					for(int i=0;i<searchableFieldValues.Count;i++)
					{
						// Only non-empty string values are indexed; a value of any other type
						// gives null from the cast and is skipped.
						string fieldValue = searchableFieldValues[i] as string;
						if(fieldValue != null && fieldValue.Length > 0)
						{
							doc.Add(new TextField("SearchableText", fieldValue, Field.Store.YES));
						}
					}
				}
				return doc;
			}
		}

        /// <summary>
        /// The comparison ignores case: "LAST SAVE DATE" and "Unit_Of_Measure" are both excluded
        /// from SearchableText.
        /// </summary>
        private bool isIgnoredPropertyForTextIndexing(string propertyName)
        {
            if ((propertyName.ToLower() == "Origination Date".ToLower()) || (propertyName.ToLower() == "Last Save Date".ToLower())
                || (propertyName.ToLower() == "custom name field".ToLower()) || (propertyName.ToLower() == "unit_of_measure".ToLower()))
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Keeps hit order. Each document must carry a stored "location" parseable as a long,
		/// otherwise long.Parse throws. Parts for which the saver returns null are dropped, and
		/// saver exceptions propagate to the caller.
		/// </summary>
		private ArrayList ConvertHitsToParts(ScoreDoc[] hits, IndexSearcher searcher)
		{
			lock(runningLock_)
			{
				ArrayList partsList = new ArrayList();
				for (int i=0;i<hits.Length;i++)
				{
					Lucene.Net.Documents.Document doc = searcher.Doc(hits[i].Doc);
					string locationAsString = doc.Get("location");

					long location = long.Parse(locationAsString);
					try 
					{
						Part part = partSaver_.RetrievePartFromLocation(location);
					
						if(part != null)
						{
							partsList.Add(part);
						}
				
					}
					catch(Exception e)
					{
						throw e;
					}
				}
				return partsList;
			}
		}

		/// <summary>
		/// Removes each of ! ^ ( ) { } [ ] ? " &lt; &gt; | * wherever it appears.
		/// </summary>
		private string RemoveSpecialCharacters(string searchText)
		{
			for(int i=0;i<searchText.Length;i++)
			{
				if(searchText.Substring(i,1) == "!" || searchText.Substring(i,1) == "^" || searchText.Substring(i,1) == "(" || searchText.Substring(i,1) == ")"
					|| searchText.Substring(i,1) == "{" || searchText.Substring(i,1) == "}" || searchText.Substring(i,1) == "[" || searchText.Substring(i,1) == "]"
					|| searchText.Substring(i,1) == "?" || searchText.Substring(i,1) == "\"" || searchText.Substring(i,1) == "<" || searchText.Substring(i,1) == ">"
					|| searchText.Substring(i,1) == "|" || searchText.Substring(i,1) == "*")
				{
					// Stepping back makes the loop re-examine the character that shifted into
					// position i. For example, "a((b" loses both brackets and becomes "ab".
					searchText = searchText.Remove(i,1);
					i--;
				}
			}
			return searchText;
		}

      
		#endregion
        #region properties

        private ArrayList allPartsList;

        /// <summary>
        /// Returns the cached list itself, not a copy, so callers and RemovePartWithUri change the
        /// shared state. The first read, or any read after NeedToLoadAllParts is set true, reloads
        /// it from the index.
        /// </summary>
        public ArrayList AllIndexedParts
        {
            get
            {
                lock (runningLock_)
                {
                    if (needToLoadAllParts)
                    {
                        allPartsList = GetAllPartsInIndex();
                        needToLoadAllParts = false;
                    }

                    if (allPartsList == null)
                    {
                        allPartsList = new ArrayList();
                    }

                    return allPartsList;
                }
            }
        }

        /// <summary>
        /// Reads document numbers 0 to NumDocs-1 and loads each part through its stored location. A
        /// part that fails to load is skipped. A failure opening or reading the index ends the scan
        /// and returns whatever was gathered so far, which is empty if the index could not be
        /// opened.
        /// </summary>
        private ArrayList GetAllPartsInIndex()
        {
            ArrayList parts = new ArrayList();
            try
            {
                IndexReader reader = DirectoryReader.Open(FSDirectory.Open(indexDirectory_.FullName));

                int n = reader.NumDocs;
                for (int i = 0; i < n; i++)
                {
                    Lucene.Net.Documents.Document doc = reader.Document(i);
                    if (doc != null)
                    {
                        string locationAsString = doc.GetField("location").GetStringValue();
                        long location = long.Parse(locationAsString);
                        try
                        {
                            Part part = partSaver_.RetrievePartFromLocation(location);
                            if (part != null)
                            {
                                parts.Add(part);
                            }

                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception) 
            {
            }

            return parts;
        }

        /// <summary>
        /// Collects every part that the saver still resolves, together with its document. Any load
        /// failure throws with a restart message. It then clears the saver and adds those parts
        /// back in document order.
        /// </summary>
        private void PurgePartSaver()
        {
            ArrayList parts = new ArrayList();
            ArrayList documents = new ArrayList();
            IndexReader reader = DirectoryReader.Open(FSDirectory.Open(indexDirectory_.FullName));

            int n = reader.NumDocs;
            for (int i = 0; i < n; i++)
            {
                Lucene.Net.Documents.Document doc = reader.Document(i);
                if (doc != null)
                {
                    string locationAsString = doc.GetField("location").GetStringValue();
                    long location = long.Parse(locationAsString);
                    try
                    {
                        Part part = partSaver_.RetrievePartFromLocation(location);
                        if (part != null)
                        {
                            parts.Add(part);
                            documents.Add(doc);
                        }

                    }
                    catch
                    {
                        throw new Exception("Index file is not upto date....Restarting the application may solve this problem");
                    }
                }
            }

            partSaver_.Clear();
            
            for (int j = 0; j < parts.Count; j++)
            {
               
                Lucene.Net.Documents.Document doc = documents[j] as Lucene.Net.Documents.Document;
                Part part = parts[j] as Part;
                partSaver_.Add(part);
                Field locationField = (Field)doc.GetField("location");
                
                locationField.SetStringValue(locationField.ToString());
            }
            
        }
        
        public int NumIndexedParts
        {
            get { return AllIndexedParts.Count; }
        }

		/// <summary>
		/// Setting this true forces AllIndexedParts to rebuild its list from the index on its next
		/// read.
		/// </summary>
		public bool NeedToLoadAllParts
		{
			get { return needToLoadAllParts; }
			set { needToLoadAllParts = value; }
		}

		/// <summary>
		/// Empties only the in-memory list; the index and the saver are unchanged, and the list is
		/// not reloaded until NeedToLoadAllParts is set true.
		/// </summary>
		public void Clear()
		{
			lock(runningLock_)
			{
				allPartsList.Clear();
			}
		}

		/// <summary>
		/// The count comes from AllIndexedParts, so the first event can trigger a full load of all
		/// parts from the index.
		/// </summary>
		protected virtual void OnNumPartsInIndexChanged()
		{
			if (NumPartsInIndexChanged != null) 
			{
				NumPartsInIndexChanged(this, new NumIndexedPartsChangedEventArgs(NumIndexedParts));
			}
		}

		#endregion properties
		#region interface PartStoreRunnable

		/// <summary>
		/// Passes the call to the saver when one exists.
		/// </summary>
		public void PreparePartsStoreAccess()
		{
			if(partSaver_ != null)
			{
				partSaver_.PreparePartsStoreAccess();
			}
		}

		#endregion
	}
}
namespace Lucene.Net.Analysis.Obnolio
{
    /// <summary>
    /// A filter splits the term on a "soft break", such as the change of case from lower to upper.
	/// This filter takes in a list of SoftBreakTester and splits the tokens based on the SoftBreaktester
	/// objects in the list.
    /// </summary>

    public sealed class TokenExtractorSoftBreak : TokenFilter
	{
        /// <summary>
        /// Holds split tokens not yet emitted. IncrementToken drains it before reading the next
        /// input token, so all pieces of one input token come out before the next one.
        /// </summary>
        System.Collections.Stack tokenStack;
		System.Collections.ArrayList testMethodList;
		private Lucene.Net.Analysis.TokenAttributes.ICharTermAttribute termAtt;
		private Lucene.Net.Analysis.TokenAttributes.IOffsetAttribute offsetAtt;

        public TokenExtractorSoftBreak(TokenStream in_Renamed, System.Collections.ArrayList inTestMethodList)
            : base(in_Renamed)
        {
            tokenStack = new System.Collections.Stack();
			termAtt = AddAttribute<Lucene.Net.Analysis.TokenAttributes.ICharTermAttribute>();
			offsetAtt = AddAttribute<Lucene.Net.Analysis.TokenAttributes.IOffsetAttribute>();
			
			if(inTestMethodList != null)
			{
				testMethodList = inTestMethodList;
			}
			else
			{
				testMethodList = new System.Collections.ArrayList();
			}
		}

		/// <summary>
		/// The stack is cleared so leftover pieces from a previous stream are never emitted.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			tokenStack.Clear();
		}

		/// <summary>Sets the attributes to a token taken from the stack.</summary>
		private bool Emit(Token token)
		{
			// ClearAttributes resets all other attributes to their defaults, so each split token
			// keeps only its text and offsets.
			ClearAttributes();
			termAtt.SetEmpty().Append(token.ToString());
			offsetAtt.SetOffset(token.StartOffset, token.EndOffset);
			return true;
		}

		/// <summary>
		/// Returns pending pieces first. Otherwise it reads one upstream token, splits it and emits
		/// its first piece. It returns false only when the stack is empty and the input is
		/// exhausted.
		/// </summary>
		public override bool IncrementToken()
		{
			if (tokenStack.Count > 0)
			{
				return Emit((Token) tokenStack.Pop());
			}
			
			Token candidateToken;
			// The text and offsets are copied into a Token at once, because Emit later overwrites
			// the shared attributes.
			candidateToken = m_input.IncrementToken() ? new Token(termAtt.ToString(), offsetAtt.StartOffset, offsetAtt.EndOffset) : null;
			if (candidateToken != null)
			{
				// Collect the sorted, distinct break positions reported by all testers
                System.Collections.ArrayList allBreakPositions = new System.Collections.ArrayList();

                foreach (SoftBreakTester sbTester in testMethodList)
                {
                    System.Collections.ArrayList breakPositions = sbTester.GetSoftBreakPositions(candidateToken.ToString());
					
                    // Merges each reported position into allBreakPositions by insertion, keeping
                    // it ascending with no duplicates. A position larger than every entry is
                    // appended when the scan reaches the last index.
                    foreach (int position in breakPositions)
                    {
                       if (allBreakPositions.Count == 0)
                        {
                            allBreakPositions.Add(position);
                        }
                        else
                        {
                            for (int i = 0; i < allBreakPositions.Count; i++)
                            {
                                int temp = (int)allBreakPositions[i];

                                if (temp == position)
                                {
                                    break;
                                }
                                else if (temp > position)
                                {
                                    allBreakPositions.Insert(i, position);
                                    break;
                                }
                                else
                                {
                                    if (i == allBreakPositions.Count - 1)
                                    {
                                        allBreakPositions.Add(position);
                                    }
                                }
                            }
                        }
                    }
                } 

                // Adding 0 and the token length ensures at least one piece, the whole token, even
                // when no tester reports a break.
                allBreakPositions.Insert(0, 0);
                allBreakPositions.Add(candidateToken.ToString().Length);

                // Every pair of positions becomes a piece, not only neighbours. For "MyPartName"
                // with breaks 2 and 6, the positions [0,2,6,10] give six pieces: My, MyPart,
                // MyPartName, Part, PartName and Name. Offsets are shifted by the token's start.
                for (int p = 0; p < allBreakPositions.Count; p++)
                {
                    int startPosition = (int)allBreakPositions[p];

                    for (int q = p + 1; q < allBreakPositions.Count; q++)
                    {
                        int endPosition = (int)allBreakPositions[q];

                        string tempToken = candidateToken.ToString().Substring(startPosition, endPosition - startPosition);
                        Token newToken = new Token(tempToken, candidateToken.StartOffset + startPosition, candidateToken.StartOffset + endPosition);
                        tokenStack.Push(newToken);
                    }
                }

                if (tokenStack.Count > 0)
                {
                    // The stack pops in reverse push order, so the example yields Name first and
                    // My last.
                    Token tokenToReturn = (Token)tokenStack.Pop();
                    return Emit(tokenToReturn);
                }
            }
            return false;
        }
    }
}
