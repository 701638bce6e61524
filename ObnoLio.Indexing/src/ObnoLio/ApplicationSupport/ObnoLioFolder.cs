using System;
using System.Windows.Forms;

namespace ObnoLio.ApplicationSupport 
{
	/// <summary>
	/// Summary description for ObnoLioFolder.
	/// </summary>
	/// 
	[Serializable]
	public class ObnoLioFolder: Folder 
	{
		/// <summary>
		/// Starts with an empty parts list; the parameterless constructor serves serialization.
		/// </summary>
		public ObnoLioFolder(string name, Folder parent):base(name, parent) 
		{
		}

		public ObnoLioFolder() {}
	}
}
