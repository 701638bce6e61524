/*
 * Groups the logical drive roots under a Desktop parent; both the instance Drives and the static
 * AllDrives build a new DirectoryInfo array from Directory.GetLogicalDrives on each read.
 */
using System.IO;

namespace ObnoLio.ApplicationSupport
{
	public class MyComputer
	{
		private Desktop parent;
		
		public MyComputer(Desktop inParent)
		{
			parent = inParent;
		}
		
		public Desktop Parent
		{
			get { return parent; }
		}

		/// <summary>
		/// Delegates to the static AllDrives, so callers with or without an instance get the same
		/// list.
		/// </summary>
		public DirectoryInfo[] Drives
		{
			get
			{	
				return AllDrives;
			}
		}
				
		public static DirectoryInfo[] AllDrives
		{
			get 
			{	
				string[] driveStrings = Directory.GetLogicalDrives();
				DirectoryInfo[] driveDirectories = new DirectoryInfo[driveStrings.Length];

				for (int i = 0; i < driveStrings.Length; i++)
				{
					driveDirectories[i] = new DirectoryInfo(driveStrings[i]);
				}
				
				return driveDirectories;				
			}
		}
						
		/// <summary>
		/// Returns the same text as the static Path.
		/// </summary>
		public override string ToString() { return "My Computer"; }
		
		// Path to this object is hard-coded.
		public static string Path { get { return "My Computer"; } }
	}
}
