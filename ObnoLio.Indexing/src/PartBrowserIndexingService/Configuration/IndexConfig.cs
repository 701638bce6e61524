using System;
using System.Collections;

namespace PartBrowserIndexingService.Configuration
{
	/// <summary>
	/// Definition of the indexing configuration.  The keys used to index the configuration need to match fields
	/// in this definition. The members are made public for convenience.
	/// </summary>
	public class IndexConfig : ICloneable
	{
		[System.Xml.Serialization.XmlAttribute]
		public string IndexPath;
		
		[System.Xml.Serialization.XmlArrayItem("Folder", typeof(string))]
		[System.Xml.Serialization.XmlArray("Watch")]
		public ArrayList Folders = new ArrayList();
		
		[System.Xml.Serialization.XmlArrayItem("Extension", typeof(FileExtension))]
		[System.Xml.Serialization.XmlArray("Extension")]
		public ArrayList FileExtensionList = new ArrayList();
		
		public Object Clone()
		{
			IndexConfig clonedIndexConfigObj = new IndexConfig();			
			// A shallow clone is enough here because the folder entries are strings.
			clonedIndexConfigObj.Folders = (ArrayList) this.Folders.Clone();
			clonedIndexConfigObj.IndexPath = this.IndexPath;
			
			clonedIndexConfigObj.FileExtensionList = new ArrayList();
			
			// Each extension is cloned, so edits to the copy do not reach the original entries.
			foreach(FileExtension curFileExtension in this.FileExtensionList)
			{				
				clonedIndexConfigObj.FileExtensionList.Add( curFileExtension.Clone());
			}
						
			
			return clonedIndexConfigObj;
		}
	}
}
