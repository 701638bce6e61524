using System;

namespace PartBrowserIndexingService.Configuration
{
	/// <summary>
	/// Clone copies field by field, so a field added to this class must also be copied in Clone.
	/// </summary>
	public class ServiceConfig :System.ICloneable 
	{
		/// <summary>
		/// Get's a deep copy of the current object.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Name, DisplayName and Debug are strings or a bool, so copying them leaves the clone
			// independent of this object.
			ServiceConfig newObj = new ServiceConfig();
			newObj.Name		 = this.Name;
			newObj.DisplayName  = this.DisplayName;
			newObj.Debug		 = this.Debug;

			return newObj;
		}

		/// <summary>
		/// Service Name
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string Name = "PartExplorerIndexer";
		
		/// <summary>
		/// Service display Name
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string DisplayName = "PartExplorerIndexer Server";
		
		/// <summary>
		/// Debug Configuration
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool Debug = false;

	}
	
	
}
