using System;
using Microsoft.Win32;

namespace ObnoLio.ApplicationSupport
{
	/// <summary>
	/// Class to facilitate setting up of the SolidWorks and Parasolid environments.
	/// </summary>
	public class SolidWorksAndParasolidSetup
	{
		private static string         solidWorksInstalledPath_ = "";
		private const  string         softwareName = "SOFTWARE";
		private const  string         solidWorksName = "SolidWorks";
		private const  string         solidWorksInstallPathKey = "Setup";
		private const  string         solidWorksInstallPathName = "SolidWorks Folder";
		
		public static string SolidWorksInstalledPath{get{return solidWorksInstalledPath_;}}
		/// <summary>
		/// Looks for HKLM\SOFTWARE\SolidWorks, then searches it for a "Setup" key at any depth and
		/// appends its "SolidWorks Folder" value to the process PATH; any exception yields false.
		/// </summary>
		public static bool TryInit()
		{
			bool succeeded = false;
			
			try
			{
				// get the base key
				RegistryKey baseKey = FindRegistryKeyWithName(softwareName, Registry.LocalMachine, false);
				
				// look for subKey
				RegistryKey subKey = FindRegistryKeyWithName(solidWorksName, baseKey, false);
				
				
				if(subKey == null)
				{
					succeeded=false;
				}
				else
				{
					// now look for setupKey under the subKey recursively
					RegistryKey setupKey = FindRegistryKeyWithName(solidWorksInstallPathKey, subKey, true);
				
					if(setupKey == null)
					{
						succeeded=false;
					}
					else
					{
						// return the install path
						string solidWorksInstallPath = (string)(setupKey.GetValue(solidWorksInstallPathName));
					
						// Only this process's PATH is changed; a missing value still appends ";"
						// and an empty entry.
						AppendStringToEnviromentVariable(solidWorksInstallPath, "path");
					
						// initially assume that parasolid not available, this gets set to true on first CADParasolid object instantiation
						MeshLoader.isParasolidAvailable = false;
						
						succeeded=true;
					}
				}
			}
			catch
			{
				succeeded=false;
			}
			
			if(succeeded)
			{
				return(true);
			}
			return false;
		}
		
		/// <summary>
		/// Depth-first in the order GetSubKeyNames returns, so the first match wins; the key
		/// handles opened along the way are not closed.
		/// </summary>
		private static RegistryKey FindRegistryKeyWithName(string targetKeyName, RegistryKey baseKey, bool searchRecursively)
		{
			// search through the subkeys
			foreach(string subKeyName in baseKey.GetSubKeyNames())
			{                
				// if we match 
				if(subKeyName == targetKeyName)
				{
					// return the subkey
					RegistryKey subKey = baseKey.OpenSubKey(subKeyName);
				
					return(subKey);
				}
				else if(searchRecursively)
				{

					RegistryKey rsubKey = baseKey.OpenSubKey(subKeyName);

					// OpenSubKey can return null for a key that cannot be opened, and recursing on
					// it throws, which TryInit catches as a failure.
					RegistryKey rKey = FindRegistryKeyWithName(targetKeyName, rsubKey, searchRecursively);					
					
					// if the recursive step was successful, return the key
					if(rKey != null)
					{
						return (rKey);
					}
				}
			}
			// if we're here we didn't find the key in this base, so return null
			return null;
		}
		
		
		
		private static void AppendStringToEnviromentVariable(string stringToAppend, string environmentVariable)
		{
			
			foreach(System.Collections.DictionaryEntry kp in Environment.GetEnvironmentVariables())
			{
				string      environmentVariableName = kp.Key.ToString().ToLower();

				// The name match ignores case, since Windows environment variable names are
				// case-insensitive.
				if (environmentVariableName == environmentVariable.ToLower())
				{
					string      substringToPath = (string) kp.Value;				
					string      pathString = substringToPath + ";" + stringToAppend;
					
					try
					{
						// Sets the variable under the name passed in, not the casing found; on
						// Windows both refer to the same variable.
						Environment.SetEnvironmentVariable(environmentVariable, pathString);
						break; // break out of the loop
					}
					catch
					{
					}
				}	
			}
		}
	}
}
