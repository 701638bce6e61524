using System;
using System.IO;
using System.Text;
using System.Configuration;
using ShellLib;


//this nodes doesn't exist in the configuration file and is irremovable 
//so I call it outside the tree of nodes a "phantom" node
//it is used for the whole library
namespace ObnoLio.ApplicationSupport 
{
	public class MyObnoLio 
	{
		Desktop parent;
		private string myObnoLioPath_;
		
		public MyObnoLio(Desktop inParent) 
		{
			parent = inParent;

			string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			// The setting is appended to the application data path with no separator added, so the
			// value must begin with one.
			myObnoLioPath_ = appDataPath + ConfigurationSettings.AppSettings["PartsStoreDirectory"];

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
				StringBuilder sb = new StringBuilder(256);
				ShellLib.ShellApi.SHGetFolderPath(IntPtr.Zero, (int)ShellLib.ShellApi.CSIDL.CSIDL_NETHOOD, IntPtr.Zero, 0, sb);
                
				// The store directory is created on first access, so callers receive a folder that
				// exists.
				if (!Directory.Exists(myObnoLioPath_))
				{
					Directory.CreateDirectory(myObnoLioPath_);
				}

				DirectoryInfo myObnoLioDir = new DirectoryInfo(myObnoLioPath_);
				return myObnoLioDir;
			}
		}

		
		public DirectoryInfo[] Children 
		{
			get 
			{
				DirectoryInfo myObnoLioDir = DirInfo;
				myObnoLioDir.GetDirectories();

				return myObnoLioDir.GetDirectories();
			}
		}
		
		public override String ToString() 
		{
			return "My ObnoLio";
		}
	
		public static string Path 
		{
			get 
			{
				return "My ObnoLio";
			}
		}
	}
}
