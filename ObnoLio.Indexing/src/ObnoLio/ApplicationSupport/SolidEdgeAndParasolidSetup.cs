/*
 * Finds an installed application's path and schema directory in the local machine registry.
 * TryInit walks down from HKLM\SOFTWARE through the vendor key, reads two values into static
 * fields, appends the install path to the process PATH and sets the shared MeshLoader flag. The
 * static properties expose the two paths afterwards. Until TryInit succeeds, they keep their
 * initial values.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using ObnoLio.ApplicationSupport;

namespace ObnoLio.ApplicationSupport
{
//when you move the Solid Edge version from one machine to another the InstallPath in the registry changes
//it's beter to let the machine register it itself
//this changes the check of the path that used to be hard coded
	public class SolidEdgeAndParasolidSetup
	{
		private const string softwareName = "SOFTWARE";
		private const string UGSName = "Unigraphics Solutions"; //there was a UGS name change in the registry
		/// <summary>
		/// On 64-bit Windows, the keys of 32-bit applications live under SOFTWARE\Wow6432Node.
		/// </summary>
		private const string WowName = "Wow6432Node";
		private const string unigraphicsName = "Unigraphics";
		private const string currentVersionName = "CurrentVersion";
		private const string installPathName = "InstallPath";
		private const string solidEdgeName = "Solid Edge";
		private const string parasolidSchemaName = "Parasolid Schema Directory";
		private static string solidEdgeInstalledPath_ = "";
		private static string parasolidSchemaPath_ = "";

		public static string SolidEdgeInstalledPath
		{
			get
			{
				return solidEdgeInstalledPath_;
			}
		}

		public static string ParasolidSchemaPath
		{
			get
			{
				return parasolidSchemaPath_;
			}
		}

		/// <summary>
		/// Any exception along the way, such as a missing key or value, leaves the flag false and
		/// makes the method return false.
		/// </summary>
		public static bool TryInit()
		{
			bool ableToRegisterParasolid = false;
			try
			{
				Microsoft.Win32.RegistryKey keyLocalMachineSoftware	= FindRegistryKeyWithName(softwareName, Microsoft.Win32.Registry.LocalMachine, false);
				Microsoft.Win32.RegistryKey keyRegisteredUGS = FindRegistryKeyWithName(UGSName, keyLocalMachineSoftware, false);
				Microsoft.Win32.RegistryKey keyRegisteredUGSWow;
				if (keyRegisteredUGS == null) //Win64 servers uses a different syotem for the 32bits application
				{
					keyRegisteredUGSWow = FindRegistryKeyWithName(WowName, keyLocalMachineSoftware, false);
					keyRegisteredUGS = FindRegistryKeyWithName(UGSName, keyRegisteredUGSWow, false);
				}
				// The search is recursive, so CurrentVersion may sit at any depth below the vendor
				// key. The first match found depth-first is used.
				Microsoft.Win32.RegistryKey keySolidEdgeVersion	= FindRegistryKeyWithName(currentVersionName, keyRegisteredUGS, true);
				Microsoft.Win32.RegistryKey keyUnigraphics = FindRegistryKeyWithName(unigraphicsName, keyRegisteredUGS, true);

				solidEdgeInstalledPath_ =  (string)keySolidEdgeVersion.GetValue(installPathName, false);
				parasolidSchemaPath_ = (string)keyUnigraphics.GetValue(parasolidSchemaName, false);
				// This lets the process load libraries from the install directory without a full
				// path.
				AppendStringToEnviromentVariable(solidEdgeInstalledPath_, "path");
				ObnoLioUtilityClass.parasolidSchemaPath = parasolidSchemaPath_;
				MeshLoader.isParasolidAvailable = true;
				ableToRegisterParasolid = true;

			}
			catch
			{
				MeshLoader.isParasolidAvailable = false;
			}

			if (ableToRegisterParasolid)
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Returns the first subkey whose name exactly equals the target, checking siblings in
		/// GetSubKeyNames order. With recursion on, it descends into each non-matching subkey
		/// before trying the next sibling. It returns null when nothing matches.
		/// </summary>
		private static Microsoft.Win32.RegistryKey FindRegistryKeyWithName(string targetKeyName, Microsoft.Win32.RegistryKey baseKey, bool searchRecursively)
		{
			string[] subKeyNames = {""} ;
			subKeyNames = baseKey.GetSubKeyNames();

			foreach (string currentSubKeyName in subKeyNames)
			{
				if (currentSubKeyName == targetKeyName)
				{
					Microsoft.Win32.RegistryKey searchResult = baseKey.OpenSubKey(currentSubKeyName);
					return searchResult;
				}
				else if (searchRecursively)
				{
					Microsoft.Win32.RegistryKey newBaseKey = baseKey.OpenSubKey(currentSubKeyName);
					Microsoft.Win32.RegistryKey searchResult = FindRegistryKeyWithName(targetKeyName, newBaseKey, searchRecursively);
					if (searchResult != null)
						return searchResult;
				}
			}
			return null;
		}

		private static void AppendStringToEnviromentVariable(string stringToAppend, string environmentVariable)
		{
			foreach (DictionaryEntry de in Environment.GetEnvironmentVariables())
			{
				// Names are compared in lower case, so a variable stored as "Path" matches the
				// argument "path".
				string key = de.Key.ToString().ToLower();
				if (key == environmentVariable.ToLower())
				{
					// For example, "C:\A" plus "C:\B" gives "C:\A;C:\B". Only the current
					// process's environment is changed.
					string resultString = de.Value+";"+stringToAppend;
					try
					{
						Environment.SetEnvironmentVariable(environmentVariable, resultString);
						// The loop stops after the first successful set. A failed set is ignored
						// and the loop goes on.
						break;
					}
					catch 
					{
					}
				}
			}
		}
	}
}
