/*
 * A Folder subtype with no added state; both constructors just call Folder's matching
 * constructors.
 */
using System;
using System.Windows.Forms;

namespace ObnoLio.ApplicationSupport 
{
	/// <summary>
	/// Summary description for ShapeSearchResultsFolder.
	/// </summary>
	/// 
	[Serializable]
	public class ShapeSearchResultsFolder: Folder 
	{
		public ShapeSearchResultsFolder(string name, Folder parent):base(name, parent) 
		{
		}

		public ShapeSearchResultsFolder() {}
	}
}
