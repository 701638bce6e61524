using System;
using System.Collections;
using System.IO;

namespace ObnoLio.ApplicationSupport 
{
	// Folder object is a container for storing Part (or StructuredPart) objects within a 
	// client application.
	// A Folder is also the root container within the Explorer tree control.
	// This object's semantics are quite similar to the System.IO.DirectoryInfo object (although
	// obviously the methods and functionality of the objects are different, a sole concept employed
	// by the design is that of a FileInfo's correspondence to a Part and a DirectoryInfo's
	// correspondence to a Folder.

    [Serializable]
	public class Folder 
	{
		protected ArrayList partsList;

		/// <summary>
		/// Excluded from serialization, so a deserialized folder has a null parent until Parent is
		/// set.
		/// </summary>
		[NonSerializedAttribute]
		[System.Xml.Serialization.XmlIgnore]
		Folder folderParent;
		string folderName;
		ArrayList folders = new ArrayList();

		public ArrayList ChildFolders 
		{
			get 
			{ 
				return folders; 
			}
		}

		public Folder FolderParent 
		{
			get 
			{
				return folderParent;
			}
		}

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="name"></param>
		/// <param name="parent"></param>
		/// <param name="inPartsList"></param>
		public Folder(string name, Folder parent, ArrayList inPartsList) 
		{
			folderName = name;
			folderParent = parent;
			// Cloning gives the folder its own list, so later changes to the caller's list do not
			// affect it. The Part objects themselves are shared.
			partsList = (ArrayList) inPartsList.Clone();
		}

	    public Folder(string name, Folder parent) 
		{
			folderName = name;
			folderParent = parent;

			partsList = new ArrayList();
		}

		/// <summary>
		/// Default constructor to satisfy serialization requirements.
		/// </summary>
		public Folder()
		{
		}

		public virtual ArrayList PartsList 
		{
			get 
			{
				return partsList; 
			}
			set 
			{
				// Same shallow copy as the constructor; a null value throws.
				partsList = (ArrayList) value.Clone();
			}
		}

		public Folder Parent 
		{
			get 
			{
				return folderParent;
			}
			set 
			{ 
				folderParent = value; 
			}
		}

		public override string ToString() 
		{
			return folderName;
		}

		public string Name 
		{
			get 
			{
				return folderName;
			}
			set 
			{
				folderName = value;
			}
		}

	}
}
