using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Net;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.IO;
using System.Drawing;

namespace ObnoLio
{
	/// <summary>
	/// A part should know:
	///		- which obnolio it belongs to (so it can make requests for the mesh/image in case it is not here)
	///		- its signature
	///		- properties (extension list)
	///		- whether mesh and image is available locally(in memory) or not
	///		- when not local, it should have an association to request the data
	///			- remote (centralised)
	///			- internal (cash on demand)
	///			- external (on disk)
	/// </summary>

	[Serializable()]
	[ServiceContract()]
	public class Part : ICloneable
	{
		#region Members
		/// <summary>
		/// A value of -1 marks a part not yet placed in a ObnoLio.
		/// </summary>
		private int partIndex_ = -1; // Should only be set to an value >= 0 for Parts that are in a ObnoLio
		private Uri uri_;
		private string dataSource_; // Just a string name for the source of the part outside of the ObnoLio system
		private BasicSignature signature_ = new BasicSignature();
		private PropertySet propertySet_;
		private PartState partState_;

		[NonSerialized()]
		private Mesh mesh_;
		[NonSerialized()]
		private Bitmap bitmap_;

		private byte[] meshData_;
		private byte[] bitmapData_;
		private FileInfo meshFileInfo_;
		private FileInfo bitmapFileInfo_;
		private Uri meshUri_;
		private Uri bitmapUri_;

		[NonSerialized()]
		private object runningLock = new object();
		#endregion

		#region Events

		public event MeshLoadedEventHandler MeshLoaded;
		public event BitmapLoadedEventHandler BitmapLoaded;
		public event MeshReadyEventHandler MeshReady;
		#endregion

		#region Constructors

		public Part()
		{

		}

		/// <summary>
		/// Starts InternallyStored with the mesh and bitmap serialized into byte arrays, then drops
		/// the in-memory objects so they are rebuilt from those bytes on first access.
		/// </summary>
		public Part(Uri partUri, PropertySet propertySet, Mesh mesh, Bitmap bitmap)
		{
			if (runningLock == null)
			{
				runningLock = new object();
			}

			lock (runningLock)
			{
				// Assign everything internally always and then it is sorted when the Part is moved to another area
				uri_ = partUri;
				if (mesh != null)
				{
					// The mesh is cloned so later edits by the caller do not change this part,
					// while the bitmap is kept by reference.
					mesh_ = (Mesh)mesh.Clone();
				}
				else
				{
					mesh_ = null;
				}
				bitmap_ = bitmap;
				propertySet_ = propertySet;

				// The signature is built from the caller's mesh, so a null mesh still goes to
				// BasicSignature.
				signature_ = new BasicSignature(mesh);
				if (mesh_ != null)
				{
					meshData_ = GenerateDataFromMesh(mesh_);
				}
				if (bitmap_ != null)
				{
					bitmapData_ = GenerateDataFromBitmap(bitmap_);
				}
				// Dropping after serialising means memory holds only the compact byte form until
				// the Mesh or Bitmap getter reloads it.
				DropBitmap();
				DropMesh();

				partState_ = PartState.InternallyStored; // A valid part can be serialized without making cached or moved location
			}
		}

		#endregion

		#region Properties
		[DataMember()]
		public int PartIndex
		{
			get { return partIndex_; }
			set { partIndex_ = value; }
		}

		[XmlIgnore()]
		public Uri Uri
		{
			get { return uri_; }
			set { uri_ = value; }
		}

		[DataMember()]
		public string DataSource
		{
			get { return dataSource_; }
			set { dataSource_ = value; }
		}

		[XmlElement("Uri")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string UriString
		{
			get
			{
				if (uri_ != null)
				{
					return uri_.ToString();
				}
				return null;
			}
			set
			{
				if (value == null)
				{
					uri_ = null;
				}
				else
				{
					uri_ = new Uri(value);
				}
			}
		}

		/// <summary>
		/// Reading may trigger a synchronous load from memory, disk or server depending on
		/// PartState, and can still return null.
		/// </summary>
		[DataMember()]
		[XmlIgnore()]
		public Mesh Mesh
		{
			get
			{
				if (mesh_ == null)
				{
					LoadMesh();
				}
				return mesh_;
			}
			set
			{
				// Setting the mesh re-serialises the current state into byte arrays and forces
				// InternallyStored. A LocallyCached part is read back first, so the cache file's
				// old mesh does not replace the new one.
				if (PartState.LocallyCached == partState_) MakeInternallyStored();
				mesh_ = value;
				MakeInternallyStored();
			}
		}

		[DataMember()]
		public BasicSignature Signature
		{
			get { return signature_; }
			set { signature_ = value; }
		}

		[DataMember()]
		public PropertySet PropertySet
		{
			get { return propertySet_; }
			set { propertySet_ = value; }
		}

		[XmlIgnore()]
		[DataMember()]
		public Bitmap Bitmap
		{
			get
			{
				if (bitmap_ == null)
				{
					LoadBitmap();
				}
				return bitmap_;
			}
			set
			{
				if (PartState.LocallyCached == partState_) MakeInternallyStored();
				bitmap_ = value;
				MakeInternallyStored();
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("MeshDataArray")]
		[DataMember()]
		public byte[] MeshData
		{
			get { return meshData_; }
			set { meshData_ = value; }
		}

		[XmlElement("BitmapDataArray")]
		[DataMember()]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] BitmapData
		{
			// need this to hide the image data as XML will throw out a lot of unnecessary data
			get { return bitmapData_; }
			set { bitmapData_ = value; }
		}

		[DataMember()]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("PartState")]
		public PartState PartState
		{
			get { return partState_; }
			set { partState_ = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Writes mesh and bitmap bytes to uniquely named files, then frees the byte arrays and
		/// marks the part LocallyCached. An empty directory leaves everything unchanged; a failed
		/// write leaves the part InternallyStored with its byte arrays.
		/// </summary>
		public void MakeLocallyCached(string directoryToSaveTo)
		{
			if (directoryToSaveTo == "")
			{
				return;
			}
			// This function wants to always save the files to the disk
			if (PartState.LocallyCached == partState_ || PartState.GloballyCached == partState_)
			{
				// LocallyCached and GloballyCached parts hold no byte arrays, so they are first pulled
				// back into memory or nothing would be written.
				MakeInternallyStored(); // If this is called only to save to a different disk then don't lose its memory data
			}

			try
			{
				if (meshData_ != null)
				{
					if (!Directory.Exists(directoryToSaveTo))
					{
						Directory.CreateDirectory(directoryToSaveTo);
					}

					string fileName = Part.GetUniqueFilename(directoryToSaveTo, Part.GetCachedMeshFileExtension());

					File.WriteAllBytes(fileName, meshData_);
					meshFileInfo_ = new FileInfo(fileName);
				}

				if (bitmapData_ != null)
				{
					if (!Directory.Exists(directoryToSaveTo))
					{
						Directory.CreateDirectory(directoryToSaveTo);
					}

					string fileName = Part.GetUniqueFilename(directoryToSaveTo, Part.GetCachedBitmapFileExtension());

					File.WriteAllBytes(fileName, bitmapData_);
					bitmapFileInfo_ = new FileInfo(fileName);

				}

				// Go ahead and drop the data as it should now be on the disk
				meshData_ = null;
				bitmapData_ = null; // There maybe GDI errors when this occurs in the GC as something in the Bitmap may not be destroyed
			}

			catch(Exception)
			{
				// The data stays in memory, so the part is not marked LocallyCached.
				return;
			}
			finally
			{
				// Wish there was some better way here, probably I am just bad at GC!
				GC.Collect();
			}
			
			partState_ = PartState.LocallyCached;
			
		}

		/// <summary>
		/// Publishes the part by pointing its mesh and bitmap URIs at serverPath plus the cached
		/// file names. The files must reach the server's folder by other means.
		/// </summary>
		public void MakeGloballyCached(string directoryToSaveTo, string serverPath)
		{
			// URIs are built by plain concatenation, so the trailing slash keeps the file name
			// from merging with the last path segment.
			if(!serverPath.EndsWith("/"))
			{
				// Add the slash, if there isn't one already
				serverPath += "/";
			}
			// This function wants to always save the files to the server and possibly move them to the disk
			if (PartState.GloballyCached == partState_ || PartState.InternallyStored == partState_)
			{
				// Both GloballyCached and InternallyStored parts are written to disk first so that
				// file names exist to build URIs from.
				MakeLocallyCached(directoryToSaveTo);
				// A failed write leaves the part InternallyStored, so it keeps its data and no URIs.
				if (PartState.InternallyStored == partState_) return;
			}

			if (PartState.LocallyCached == partState_)
			{
				// Move the cached files to the directory to be saved to if they aren't already there
				if (meshFileInfo_ != null)
				{
					// The comparison ignores case, so the same folder spelled with different case
					// is not copied again.
					if (meshFileInfo_.DirectoryName.ToLower() != directoryToSaveTo.ToLower())
					{
						meshFileInfo_.CopyTo(Path.Combine(directoryToSaveTo, meshFileInfo_.Name), true);
					}
				}
				if (bitmapFileInfo_ != null)
				{
					if (bitmapFileInfo_.DirectoryName.ToLower() != directoryToSaveTo.ToLower())
					{
						bitmapFileInfo_.CopyTo(Path.Combine(directoryToSaveTo, bitmapFileInfo_.Name), true);
					}
				}
			}

			if (meshFileInfo_ != null)
			{
				meshUri_ = new Uri(serverPath + meshFileInfo_.Name);
			}

			if (bitmapFileInfo_ != null)
			{
				bitmapUri_ = new Uri(serverPath + bitmapFileInfo_.Name);
			}

			partState_ = PartState.GloballyCached;
		}

		/// <summary>
		/// Converts any state into byte arrays held in memory. On any failure both arrays are
		/// cleared, yet the state still becomes InternallyStored.
		/// </summary>
		public void MakeInternallyStored()
		{
			if (PartState.InternallyStored == partState_)
			{
				try
				{
					if (mesh_ != null)
					{
						meshData_ = GenerateDataFromMesh(mesh_);
					}
					if (bitmap_ != null)
					{
						bitmapData_ = GenerateDataFromBitmap(bitmap_);
					}
				}
				catch
				{
					meshData_ = null;
					bitmapData_ = null;
				}
			}
			if (PartState.LocallyCached == partState_)
			{
				try
				{
					if (meshFileInfo_ != null)
					{
						meshData_ = File.ReadAllBytes(meshFileInfo_.FullName);
					}
					if (bitmapFileInfo_ != null)
					{
						bitmapData_ = File.ReadAllBytes(bitmapFileInfo_.FullName);
					}
				}
				catch
				{
					meshData_ = null;
					bitmapData_ = null;
				}
			}
			if (PartState.GloballyCached == partState_)
			{
				try
				{
					// A mesh loaded only for serialising is dropped again so the call does not
					// leave a full mesh in memory.
					if (mesh_ == null)
					{
						LoadMesh();
						meshData_ = GenerateDataFromMesh(mesh_);
						DropMesh();
					}
					else
					{
						meshData_ = GenerateDataFromMesh(mesh_);
					}

					if (bitmap_ == null)
					{
						LoadBitmap();
						bitmapData_ = GenerateDataFromBitmap(bitmap_);
						DropBitmap();
					}
					else
					{
						bitmapData_ = GenerateDataFromBitmap(bitmap_);
					}
				}
				catch
				{
					meshData_ = null;
					bitmapData_ = null;
				}
			}

			partState_ = PartState.InternallyStored;
		}

		public void CleanUp()
		{
			// Just clear up all the local cached data
			try
			{
				if (meshFileInfo_ != null)
				{
					meshFileInfo_.Delete();
				}
			}
			catch
			{
				// something went wrong
			}
			try
			{
				if (bitmapFileInfo_ != null)
				{
					bitmapFileInfo_.Delete();
				}
			}
			catch
			{
				// something went wrong
			}
		}

		/// <summary>
		/// Fires MeshReady at once if the mesh is present; otherwise loading runs on the thread
		/// pool and the events fire on that worker thread.
		/// </summary>
		public void LoadMeshAsynch()
		{
			if (mesh_ != null)
			{
				// The mesh is already there so no need to fire the thread
				OnMeshReady();
				return;
			}
			// runningLock is NonSerialized, so a deserialized part has it null and it must be
			// recreated before use.
			if (runningLock == null)
			{
				runningLock = new object();
			}

			ThreadPool.QueueUserWorkItem(new WaitCallback(LoadMeshCallback));
		}

		private void LoadMeshCallback(object state)
		{
			LoadMesh();		
		}

		private void LoadMesh()
		{
			if (runningLock == null)
			{
				runningLock = new object();
			}

			// The lock keeps a part's concurrent mesh loads from racing over mesh_.
			lock (runningLock)
			{
				if (partState_ == PartState.LocallyCached)
				{
					if (meshFileInfo_ != null)
					{
						try
						{
							mesh_ = Part.LoadMeshFromCachedFile(meshFileInfo_);
						}
						catch (FileNotFoundException)
						{
							mesh_ = null;
						}
					}
				}

				if (partState_ == PartState.InternallyStored)
				{
					if (meshData_ != null)
					{
						try
						{
							mesh_ = Part.LoadMeshFromData(meshData_);
						}
						catch (Exception)
						{
							mesh_ = null;
						}
					}
				}

				if (partState_ == PartState.GloballyCached)
				{
					try
					{
						if (meshUri_ != null)
						{
							WebClient client = new WebClient();
							// An empty proxy makes the download go directly to the server,
							// bypassing any system proxy.
							client.Proxy = GlobalProxySelection.GetEmptyWebProxy();
							byte[] meshData = client.DownloadData(meshUri_.AbsoluteUri);

							mesh_ = Part.LoadMeshFromData(meshData);

							if (mesh_ == null)
							{
								// A server part always ends with a mesh, possibly empty, so
								// MeshLoaded and MeshReady still fire.
								mesh_ = new Mesh(new Vertex[0], new UnitFaceNormal[0], new Face[0]);
							}
							meshData = null;
						}
					}
					catch (Exception)
					{
						mesh_ = new Mesh(new Vertex[0], new UnitFaceNormal[0], new Face[0]);
					}
				}

				if (mesh_ != null)
				{
					// Every loaded mesh is moved to the origin before listeners see it.
					mesh_.MoveToOrigin();
					OnMeshLoaded();
					OnMeshReady();
				}
			}
		}

		public void LoadBitmapAsynch()
		{
			if (bitmap_ != null)
			{
				// The bitmap is already there so no need to fire the thread
				OnBitmapLoaded();
				return;
			}
			if (runningLock == null)
			{
				runningLock = new object();
			}

			ThreadPool.QueueUserWorkItem(new WaitCallback(LoadBitmapCallback));
		}

		private void LoadBitmapCallback(object state)
		{
			LoadBitmap();
		}

		/// <summary>
		/// This runs without the lock, unlike LoadMesh, so concurrent bitmap loads may overlap.
		/// </summary>
		private void LoadBitmap()
		{
			if (partState_ == PartState.LocallyCached)
			{
				if (bitmapFileInfo_ != null)
				{
					bitmap_ = ImageLoader.LoadBitmapFromGifFile(bitmapFileInfo_);
				}
			}

			if (partState_ == PartState.InternallyStored)
			{
				if (bitmapData_ != null)
				{
					try
					{
						bitmap_ = ImageLoader.LoadBitmapFromGifData(bitmapData_);
					}
					catch (Exception)
					{
					}
				}
			}

			if (partState_ == PartState.GloballyCached)
			{
				try
				{
					if (bitmapUri_ != null)
					{
						WebClient client = new WebClient();
						client.Proxy = GlobalProxySelection.GetEmptyWebProxy();
						byte[] bitmapData = client.DownloadData(bitmapUri_.AbsoluteUri);

						bitmap_ = Part.LoadBitmapFromData(bitmapData);
						bitmapData = null;
					}
				}
				catch (Exception)
				{
					// To make sure Grids etc. can still function an empty bitmap should be returned
					bitmap_ = new Bitmap(50, 50);
				}
			}

			if (bitmap_ != null)
			{
				OnBitmapLoaded();
			}
		}

		// This should be used to generate a good filename to save the mesh/bitmap files at when using the local cache files for mesh/bitmap loading
		public static string GetUniqueFilename(string directoryToSaveTo, string extension)
		{
			DateTime zero = new DateTime(1970, 1, 1);
			long zeroTicks = zero.Ticks;

			long ticks = DateTime.Now.Ticks;
			long elapsedTicks = ticks - zeroTicks;


			string fileName = Path.Combine(directoryToSaveTo, elapsedTicks.ToString()) + extension;
			bool isUnique = false;
			while (!isUnique)
			{
				if (File.Exists(fileName))
				{
					// Waiting at least a millisecond moves the tick count on, so the retried name
					// is different.
					Thread.Sleep(1); // 1 millisecond = 10,000 ticks
					ticks = DateTime.Now.Ticks;
					elapsedTicks = ticks - zeroTicks;

					fileName = Path.Combine(directoryToSaveTo, elapsedTicks.ToString()) + extension;
				}
				else
				{
					isUnique = true;
				}
			}

			return fileName;
		}

		/// <summary>
		/// Six characters are turned into escape pairs. The last step then doubles every
		/// underscore, including those just added, so "a b" becomes "a__eb".
		/// </summary>
		public static string MangelFileName(string inPath)
		{
			// This method simply replaces picks characters from a pathy string and replaces
			// them with some websafe characters, it used ot be used to help name local cache files
			// better
			string outPath = inPath;
			outPath = outPath.Replace("\\", "_a");
			outPath = outPath.Replace("/", "_b");
			outPath = outPath.Replace(":", "_c");
			outPath = outPath.Replace(".", "_d");
			outPath = outPath.Replace(" ", "_e");
			outPath = outPath.Replace("%", "_f");

			outPath = outPath.Replace("_", "__");
			return outPath;
		}

		/// <summary>
		/// False when the file could not be written in full.
		/// </summary>
		public static bool SaveToXml(Part partToSave, string destinationFileName)
		{
			try
			{
				FileStream stream;
				XmlSerializer xser = new XmlSerializer(partToSave.GetType());
				stream = new FileStream(destinationFileName, FileMode.Create);

				xser.Serialize(stream, partToSave);
				stream.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static Part LoadFromXml(string fileName)
		{
			// This method exists to deserialize parts from the xml data that is saved with data
			Part thePart = null;
			try
			{
				FileStream inStream = File.OpenRead(fileName);
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTDs and external entity resolution are turned off for the input file.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				XmlReader reader = XmlReader.Create(inStream, settings);

				XmlSerializer xser = new XmlSerializer(typeof(Part));
				thePart = (Part)(xser.Deserialize(reader));
				inStream.Close();
			}
			catch
			{
				// Do nothing but eat it dude! // Who cares!
			}
			return thePart;
		}

		public void DropMesh()
		{
			if (mesh_ != null)
			{
				mesh_ = null;
			}
		}

		public void DropBitmap()
		{
			if (bitmap_ != null)
			{
				bitmap_ = null;
			}
		}

		private static byte[] GenerateDataFromMesh(Mesh mesh)
		{
			return MeshLoader.GenerateHSFMeshData(mesh);
		}

		private static Mesh LoadMeshFromData(byte[] meshData)
		{
			return MeshLoader.LoadMeshFromHSFMeshData(meshData);
		}

		private static Mesh LoadMeshFromCachedFile(FileInfo meshFileInfo)
		{
			return MeshLoader.LoadMeshFromHSFFile(meshFileInfo);
		}

		private static string GetCachedMeshFileExtension()
		{
			return ".hsf";
		}

		private static byte[] GenerateDataFromBitmap(Bitmap bitmap)
		{
			return ImageLoader.GetGifDataFromBitmap(bitmap);
		}

		private static Bitmap LoadBitmapFromData(byte[] data)
		{
			return ImageLoader.LoadBitmapFromGifData(data);
		}

		private static Bitmap LoadBitmapFromCachedFile(FileInfo fileInfo)
		{
			return ImageLoader.LoadBitmapFromGifFile(fileInfo);
		}

		private static string GetCachedBitmapFileExtension()
		{
			return ".gif";
		}

		private static string theKey = "<KEY_PLACEHOLDER>";

		/// <summary>
		/// Two parts match when their "Length" and "LastWriteTime" properties are equal. Any null
		/// part, missing key or parse failure gives false.
		/// </summary>
		public static bool IsPartUptoDate(Part partToCheck, Part partToCheckAgainst)
		{
			// Return is false is any of the parts in question are null. This
			// operation only relies on the Part itself.
			try
			{
				long partToCheckLength = Int64.Parse(partToCheck.PropertySet.GetValue("Length"), System.Globalization.CultureInfo.InvariantCulture);
				long partToCheckAgainstLength = Int64.Parse(partToCheckAgainst.PropertySet.GetValue("Length"), System.Globalization.CultureInfo.InvariantCulture);

				DateTime partToCheckLastWriteTime = DateTime.Parse(partToCheck.PropertySet.GetValue("LastWriteTime"), System.Globalization.CultureInfo.InvariantCulture);
				DateTime partToCheckAgainstLastWriteTime = DateTime.Parse(partToCheckAgainst.PropertySet.GetValue("LastWriteTime"), System.Globalization.CultureInfo.InvariantCulture);

				return ((partToCheckLength == partToCheckAgainstLength) && (partToCheckLastWriteTime == partToCheckAgainstLastWriteTime));
			}
			catch
			{
				// probably some none existing key.
				return false;
			}
		}

		protected virtual void OnMeshLoaded()
		{
			if (MeshLoaded != null) 
			{
				// asynch load events
				MeshLoaded(this, new EventArgs());
			}
		}

		protected virtual void OnBitmapLoaded()
		{
			if (BitmapLoaded != null)
			{
				// asynch load events
				BitmapLoaded(this, new EventArgs());
			}
		}

		protected virtual void OnMeshReady()
		{
			if (MeshReady != null)
			{
				// asynch load events
				MeshReady(this, new EventArgs());
			}
		}
		#endregion
		#region ICloneable Members

		/// <summary>
		/// Going through the Mesh and Bitmap getters loads data that is not in memory, and the
		/// constructor then resets the clone to InternallyStored. PartIndex and the cache locations
		/// are not copied.
		/// </summary>
		public object Clone()
		{
			Part partToReturn = new Part(
				this.uri_,
				this.propertySet_.Clone(),
				this.Mesh,
				this.Bitmap);
			partToReturn.DataSource = this.DataSource;

			return partToReturn;
		}
		#endregion
	}
}
