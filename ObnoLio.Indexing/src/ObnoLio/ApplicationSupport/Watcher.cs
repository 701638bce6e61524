#region Using directives

using System;
using System.IO;

#endregion


namespace ObnoLio.ApplicationSupport
{
	public class Watcher
	{
		FileSystemWatcher fileSystemWatcher;
		IndexerQueue indexerQueue;

		public Watcher(string folderToWatch, IndexerQueue theIndexerQueue)
		{
			//Create a watcher for the folder
			CreateWatcher(folderToWatch);

			// store a place to send changes to
			indexerQueue = theIndexerQueue;
		}

		//We need to get the folder we're watching to see if we need to start, restart, or stop our FileSystemWatcher
		public string Path
		{
			get
			{
				return fileSystemWatcher == null ? null : fileSystemWatcher.Path;
			}
		}

		private void CreateWatcher(string directory)
		{
            try
            {
                //We can only watch folders that exist
                if (!Directory.Exists(directory))
                {
                    return;
                }

                //Create the watcher
                fileSystemWatcher = new FileSystemWatcher();
                fileSystemWatcher.Path = directory;

                //We have to set notify filters to let our filewatcher know what types of events to watch for
                fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
                  

                //We don't include subdirectories
                fileSystemWatcher.IncludeSubdirectories = false;


                //Watch all files
                fileSystemWatcher.Filter = "";


                //We add our method OnChanged to the eventhandler (this notifies us of when certain events happen)
                fileSystemWatcher.Changed += new FileSystemEventHandler(OnChanged);
                fileSystemWatcher.Created += new FileSystemEventHandler(OnChanged);
                fileSystemWatcher.Deleted += new FileSystemEventHandler(OnChanged);
                fileSystemWatcher.Renamed += new RenamedEventHandler(OnRenamed);
                fileSystemWatcher.Error += new ErrorEventHandler(OnError);

                //We don't want to watch any changes yet
                fileSystemWatcher.EnableRaisingEvents = false;

            }
            catch
            {

            }
		}

		private void OnError(object sender, ErrorEventArgs error)
		{
		}

		private void OnChanged(object source, FileSystemEventArgs error)
		{
			// not interested in directory changes
			if (Directory.Exists(error.FullPath))
			{
				if (error.ChangeType == WatcherChangeTypes.Changed)
				return;

				// ignore temp files
				if (error.Name.StartsWith("~$"))
				return;

				this.indexerQueue.AddDirectoryPath(error.FullPath);
				return;
			}

			// ignore temp files
			if (error.Name.StartsWith("~$"))
				return;

			this.indexerQueue.AddFilePath(error.FullPath);
		}

		private void OnRenamed(object source, RenamedEventArgs error)
		{
			// check directories first
			if (Directory.Exists(error.FullPath))
			{
				// ignore temp files
				if (error.Name.StartsWith("~$"))
				return;

				this.indexerQueue.AddDirectoryPath(error.FullPath);
				this.indexerQueue.AddDirectoryPath(error.OldFullPath);

				return;
			}

			if (File.Exists(error.FullPath))
			{
				// ignore temp files
				if (error.Name.StartsWith("~$"))
					return;

				this.indexerQueue.AddFilePath(error.FullPath);
				this.indexerQueue.AddFilePath(error.OldFullPath);
			}
		}

		/// <summary> Stops the watcher if it's running. </summary>
		public void Stop()
		{
			try
			{
				if (this.fileSystemWatcher != null)
				{
					this.fileSystemWatcher.EnableRaisingEvents = false;
				}
			}
            catch
            {
            }
        }

		/// <summary> Starts the watcher if it's not running. </summary>
		public void Start()
		{
			try
			{
				if (this.fileSystemWatcher != null)
				{
					this.fileSystemWatcher.EnableRaisingEvents = true;
				}
			}
			catch
			{
			}
		}


	}
}
