using System;
using System.IO;
using System.Text;
using ShellLib;

namespace ObnoLio.ApplicationSupport
{	
	public class MyNetworkPlaces
	{
		private Desktop parent;
		
		public MyNetworkPlaces(Desktop inParent)
		{
			parent = inParent;
		}
		
		public Desktop Parent
		{
			get { return parent; }
		}

		public DirectoryInfo DirInfo
		{
			get
			{
				// 256 characters covers MAX_PATH (260) only if the API writes no more than that;
				// the return code is not checked.
				StringBuilder path = new StringBuilder(256);
				
				// Get the path to MyNetworkPlaces using an API call.
				ShellApi.SHGetFolderPath(System.IntPtr.Zero, (int)ShellApi.CSIDL.CSIDL_NETHOOD, System.IntPtr.Zero, 0, path);
				string str = path.ToString();
				
				// Create a DirectoryInfo instance for this path.
				DirectoryInfo DirInfo = new DirectoryInfo(str);
				return DirInfo;
			}
		}
		
		// NOTE: We are choosing to implement this approach because it is the easiest to code.
		public DirectoryInfo[] Children
		{
			get
			{
				// Get the DirectoryInfo and use it's built-in GetDirectories() method.
				DirectoryInfo DirInfo = this.DirInfo;
				// Throws if the folder cannot be resolved or read; callers must handle it.
				DirectoryInfo[] DirInfoArray = DirInfo.GetDirectories();
				return DirInfoArray;
			}
		}
		
		public override string ToString() { return "My Network Places"; }
		
		// Path to this object is hard-coded.
		public static string Path { get { return "My Network Places"; } }
	}
}
