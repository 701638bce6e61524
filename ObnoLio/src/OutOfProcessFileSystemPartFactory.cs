using System.IO;
using System.Diagnostics;
using System.Runtime.Serialization.Json;

using System.Windows.Forms;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for OutOfProcessFileSystemPartFactory.
	/// </summary>
	public class OutOfProcessFileSystemPartFactory : PartFactory
	{
		/// <summary>
		/// Upper bound in milliseconds; the wait below uses OutProcessTimeInMillisecond instead.
		/// </summary>
		private const int MAX_PROCESS_TIME = 6000;
		private static object runningLock_ = new object();//single threaded process, need a monitor

        public static int OutProcessTimeInMillisecond = 1000;

		#region Public Methods
		public Part CreatePart(FileInfo fileInfo, 
			 bool generateMesh, 
			 bool generateImage)
		{
			// Only one helper process runs at a time, and the process_ and newPart_ fields are
			// shared by every call on this instance.
			lock(runningLock_)
			{
				process_ = new Process();

				process_.StartInfo.Verb = "Creating part in ObnoLio Standalone FileSystem Part Factory";
				process_.StartInfo.CreateNoWindow = true;
				process_.StartInfo.FileName = "StandAloneFileSystemPartFactory.exe";
				process_.StartInfo.UseShellExecute = false;
				//Full file name is unreliable without full path and file name mangeling
				string fileName = Part.MangelFileName(fileInfo.FullName);

				//Must be written to a temporary directory for the process and file to exist
				string tempPath = Path.Combine(Path.GetTempPath(), fileName + ".spt");

				string arguments = "\"" + fileInfo.FullName + "\" \"" + tempPath + "\"";
				process_.StartInfo.Arguments = arguments;

				// The helper reads the source path and writes the part as XML to tempPath; both
				// paths are quoted so spaces survive.
				process_.Start();
                process_.WaitForExit(OutProcessTimeInMillisecond);
				// After the timeout a still running helper is killed, so a hung file costs at most
				// OutProcessTimeInMillisecond.
				if(!process_.HasExited)
				{
					process_.Kill();
				}

				// A missing output file or a load that yields null both end in PartLoadException,
				// never a null return.
				if(File.Exists(tempPath))
				{
					newPart_ = Part.LoadFromXml(tempPath);
					// The temporary file is removed only after a successful read.
					File.Delete(tempPath);
				}
				else
					newPart_ = null;
				
				if(newPart_ == null)
				{
                    throw new PartLoadException(fileInfo.FullName, "Failed to load");
				}

				return newPart_;
			}
		}
		#endregion
		#region Private/Protected Methods

		#endregion
		#region Private/Protected Data Members
		private Process process_;
		private Part newPart_;
		private int elapsedTime_;
		private bool continueWaitingForOutput_;
		#endregion
	}
}
