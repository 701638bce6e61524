/*
 * Lists each logical drive root as a DirectoryInfo, building a new array on every read; Path is a
 * fixed label.
 */
using System.IO;

namespace ObnoLio.ApplicationSupport
{
	public class Computer
	{

		public DirectoryInfo[] Drives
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
		
		// Path to this object is hard-coded.
		public static string Path = "My Computer";
	}
}
