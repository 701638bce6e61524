/*
 * Builds Part objects through a FileSystemPartFactory instance created in a separate AppDomain.
 * All setup state is static, so the first CreatePart call on any instance runs init. init loads
 * the assembly into that domain, creates the factory there and fetches a delegate from its
 * GetDelegateCreatePart method. Later calls reuse that delegate.
 */
using System;
using System.IO;
using System.Reflection;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for CrashSafeFileSystemPartFactory.
	/// </summary>
	public class CrashSafeFileSystemPartFactory : PartFactory
	{
		#region Public Methods
		public Part CreatePart(System.IO.FileInfo fileInfo, 
			 bool generateMesh, 
			bool generateImage,
			bool generateProperties)
		{
			// Create the new, non-default AppDomain.
			if(appDomain == null)
				init();

			// A null delegate means init failed, and the caller gets null instead of a part.
			if(delCreatePart == null)
				return null;

			Part part = delCreatePart(fileInfo,generateMesh,generateImage,generateProperties);

			return part;
		}

		#region Private/Protected Methods
		/// <summary>
		/// Each step needs the one before it, and any exception is swallowed, leaving the later
		/// statics unset. appDomain is assigned first, so a failure after that point stops init
		/// from running again, and CreatePart keeps returning null.
		/// </summary>
		private void init()
		{
			try
			{
				appDomain = AppDomain.CreateDomain("PartFactory");
				assemblyName = new AssemblyName();
				assemblyName.CodeBase = "ObnoLio.dll";
				assembly = appDomain.Load(assemblyName);
				type = assembly.GetType("ObnoLio.FileSystemPartFactory");    

				methodInfo = type.GetMethod("GetDelegateCreatePart");

				objInstanceAssemblyFile = appDomain.CreateInstanceFromAndUnwrap("ObnoLio.dll", type.FullName);
    
				delCreatePart = (DelegateCreatePart)methodInfo.Invoke(objInstanceAssemblyFile,null);
			}
			catch
			{

			}
		}

		#endregion
		#endregion
		#region Public Data Members

		#endregion
		#region Private/Protected Data Members
		private static AppDomain appDomain;
		private static AssemblyName assemblyName;
		private static Assembly assembly;
		private static System.Type type;
		private static MethodInfo methodInfo;
		private static object objInstanceAssemblyFile;

		private static DelegateCreatePart delCreatePart;
	
		#endregion
	}
}
