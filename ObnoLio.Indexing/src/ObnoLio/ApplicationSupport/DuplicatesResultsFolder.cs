/*
 * A Folder subtype with no added state; both constructors just call Folder's matching
 * constructors.
 */
using System;
using System.Windows.Forms;

namespace ObnoLio.ApplicationSupport 
{
	/// <summary>
	/// Summary description for DuplicatesResultsFolder.
	/// </summary>
	/// 
	[Serializable]
	public class DuplicatesResultsFolder: Folder 
	{
		public DuplicatesResultsFolder(string name, Folder parent):base(name, parent) 
		{
		}

		public DuplicatesResultsFolder() {}
	}

}
