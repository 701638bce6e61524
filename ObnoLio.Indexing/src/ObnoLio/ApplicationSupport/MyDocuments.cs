using System;
using System.IO;

//this nodes doesn't exist in the configuration file and is irremovable 
//so I call it outside the tree of nodes a "phantom" node
//it is used for the whole library
namespace ObnoLio.ApplicationSupport 
{
	/// <summary>
	/// Shell-style node for the personal documents folder.
	/// </summary>
	public class MyDocuments 
	{
		Desktop parent;
		
		public MyDocuments(Desktop inParent) 
		{
			parent = inParent;
		}
		
		public Desktop Parent 
		{
			get 
			{
				return parent;
			}
		}	
		
		public DirectoryInfo DirInfo 
		{
			get 
			{
				// The path is resolved on every access, so it follows the current user.
				string myDocsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				DirectoryInfo myDocsDir = new DirectoryInfo(myDocsPath);
				return myDocsDir;
			}
		}
		
		public DirectoryInfo[] Children 
		{
			get 
			{
				DirectoryInfo docs = DirInfo; 
				// Only immediate subfolders, read from disk on each call.
				return docs.GetDirectories();
			}
		}
		
		public override String ToString() 
		{
			return "My Documents";
		}
	
		public static string Path 
		{
			get 
			{
				return "My Documents";
			}
		}
	}
}
