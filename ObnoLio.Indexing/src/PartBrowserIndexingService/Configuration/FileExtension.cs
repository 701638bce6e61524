using System;

namespace PartBrowserIndexingService.Configuration
{
	/// <summary>
	/// Class defining a file extension that that is to be handled by the library.  Currently this class
	/// is just used for deserialization and the members are strings.
	/// 
	/// </summary>
	public class FileExtension: ICloneable
	{
		/// <summary>
		/// Each member maps to an XML attribute of the same name.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string FileName;
		[System.Xml.Serialization.XmlAttribute]
		public  string FileType;
		[System.Xml.Serialization.XmlAttribute]
		public string FileAssembly;
		
		public Object Clone()
		{
			// Strings are immutable, so a memberwise copy is a full copy.
			FileExtension clonedFileExt = new FileExtension(this.FileName, this.FileType, this.FileAssembly);			
			return clonedFileExt;
		}
		
		public FileExtension()
		{ }
		
		public FileExtension(string fileName, string fileType, string fileAssembly)
		{
			this.FileName = fileName;
			this.FileType= fileType;
			this.FileAssembly = fileAssembly;
		}
	}
}
