/*
 * Decides which directories belong to an indexing library from four path lists: individually
 * selected, individually unselected, select-all roots that bring in their whole subtree, and
 * unselect-all roots that shut theirs out. IsInLibrary and the Add methods read and edit these
 * lists under each list's SyncRoot and raise DirectoriesInLibraryChanged to announce changes.
 * GetAllDirectoriesInLibrary expands the select-all roots on disk into a flat directory list.
 * GetAllCADFiles then scans each of those directories for files MeshLoader accepts and sends
 * ProgressReport objects to a BackgroundWorker. The lists persist through SOAP serialization via
 * Save and RestoreFromFile.
 */
#region Using directives

using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.AccessControl;
using ShellLib.ShellLink;
using System.Threading;
#endregion


namespace ObnoLio.ApplicationSupport
{
    /// <summary>
    /// Summary description for ProgressReport.
    /// </summary>
    public class ProgressReport
    {
        /// <summary>
        /// Passed as the user state of ReportProgress; each report fills only some fields, for
        /// example directory scanning sets just the title, the path and a zero part count.
        /// </summary>
        public string LatestActionTitle;
        public string LatestPath;
        public int NumPartsFound;
        public int NumShapeSearchPartsFound;
        /// <summary>
        /// During one scan the same list object goes into every report, so it keeps growing after
        /// earlier reports were sent.
        /// </summary>
        public ArrayList PartFileInfosToIndexList;
        public ArrayList AllDirectoriesInLibraryList;
    }

    /// <summary>
    /// Summary description for LibraryDirectoryManager.
    /// </summary>
    [Serializable()]
    public class LibraryDirectoryManager : ISerializable, ICloneable
    {
        public delegate void DirectoriesInLibraryChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// The attribute applies to the event's backing delegate field, so handlers are not part of
        /// the object's serializable state.
        /// </summary>
        [field: NonSerialized()]
        public event DirectoriesInLibraryChangedEventHandler DirectoriesInLibraryChanged;

        // library directories are divided into 4 groups
        private ArrayList selectedDirectoriesList = new ArrayList();

        /// <summary>
        /// Directories excluded one at a time; the exclusion covers only that exact path, so its
        /// subdirectories still inherit a select-all ancestor.
        /// </summary>
        private ArrayList unselectedDirectoriesList = new ArrayList();

        /// <summary>
        /// Roots whose entire subtree is in the library unless a nearer unselect-all root or an
        /// exact unselected entry says otherwise.
        /// </summary>
        private ArrayList selectAllDirectoriesList = new ArrayList();

        /// <summary>
        /// Roots whose subtree is shut out; IsParentSelectAll stops at the nearest root found in
        /// either all-list, so a select-all root below an unselect-all root still wins for its own
        /// subtree.
        /// </summary>
        private ArrayList unselectAllDirectoriesList = new ArrayList();

        // needed to lock on this for number of parts in library
        private object runningLock = new object();

        public Thread partsCountThread;
        public bool shouldStop;
        #region ctors

        /// <summary>
        /// The field initializers leave all four lists empty, so nothing is in the library until
        /// paths are added.
        /// </summary>
        public LibraryDirectoryManager()
        {
        }

        /// <summary>
        /// Stores shallow copies of the four lists, so later edits to the caller's lists do not
        /// reach this manager, and edits here do not reach the caller's lists.
        /// </summary>
        public LibraryDirectoryManager(ArrayList inSelectedDirectoriesList,
            ArrayList inUnselectedDirectoriesList,
            ArrayList inSelectAllDirectoriesList,
            ArrayList inUnselectAllDirectoriesList)
        {
            selectedDirectoriesList = inSelectedDirectoriesList.Clone() as ArrayList;
            unselectedDirectoriesList = inUnselectedDirectoriesList.Clone() as ArrayList;
            selectAllDirectoriesList = inSelectAllDirectoriesList.Clone() as ArrayList;
            unselectAllDirectoriesList = inUnselectAllDirectoriesList.Clone() as ArrayList;
        }

        /// <summary>
        /// Deserialization constructor; the four keys must match the names GetObjectData writes.
        /// </summary>
        public LibraryDirectoryManager(SerializationInfo info, StreamingContext context)
        {
            selectedDirectoriesList =
                (ArrayList)info.GetValue("selectedDirectoriesList", typeof(ArrayList));

            unselectedDirectoriesList =
                (ArrayList)info.GetValue("unselectedDirectoriesList", typeof(ArrayList));

            selectAllDirectoriesList =
                (ArrayList)info.GetValue("selectAllDirectoriesList", typeof(ArrayList));

            unselectAllDirectoriesList =
                (ArrayList)info.GetValue("unselectAllDirectoriesList", typeof(ArrayList));
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds an independent manager through the copying constructor; the copy gets its own
        /// lists but no DirectoriesInLibraryChanged subscribers.
        /// </summary>
        public object Clone()
        {
            LibraryDirectoryManager ldm = new
                LibraryDirectoryManager(selectedDirectoriesList,
                unselectedDirectoriesList,
                selectAllDirectoriesList,
                unselectAllDirectoriesList);
            return ldm;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Each getter of the four list properties returns a copy taken under the list's lock, so
        /// callers can enumerate it while other threads edit the original. Each setter stores a
        /// copy of the given list and raises the change event while still holding the lock.
        /// </summary>
        public ArrayList SelectedDirectories
        {
            get
            {
                ArrayList tempList;
                lock (selectedDirectoriesList.SyncRoot)
                {
                    tempList = (ArrayList)selectedDirectoriesList.Clone();
                }
                return tempList;
            }
            set
            {
                lock (selectedDirectoriesList.SyncRoot)
                {
                    // The lock held here belongs to the list being replaced; after this
                    // assignment, later callers lock the new list's SyncRoot.
                    selectedDirectoriesList = (ArrayList)value.Clone();
                    OnDirectoriesInLibraryChanged();
                }
            }
        }

        public ArrayList UnselectedDirectories
        {
            get
            {
                ArrayList tempList;
                lock (unselectedDirectoriesList.SyncRoot)
                {
                    tempList = (ArrayList)unselectedDirectoriesList.Clone();
                }
                return tempList;
            }
            set
            {
                lock (unselectedDirectoriesList.SyncRoot)
                {
                    unselectedDirectoriesList = (ArrayList)value.Clone();
                    OnDirectoriesInLibraryChanged();
                }
            }
        }

        public ArrayList SelectAllDirectories
        {
            get
            {
                ArrayList tempList;
                lock (selectAllDirectoriesList.SyncRoot)
                {
                    tempList = (ArrayList)selectAllDirectoriesList.Clone();
                }
                return tempList;
            }
            set
            {
                lock (selectAllDirectoriesList.SyncRoot)
                {
                    selectAllDirectoriesList = (ArrayList)value.Clone();
                    OnDirectoriesInLibraryChanged();
                }
            }
        }

        public ArrayList UnselectAllDirectories
        {
            get
            {
                ArrayList tempList;
                lock (unselectAllDirectoriesList.SyncRoot)
                {
                    tempList = (ArrayList)unselectAllDirectoriesList.Clone();
                }
                return tempList;
            }

            set
            {
                lock (unselectAllDirectoriesList.SyncRoot)
                {
                    unselectAllDirectoriesList = (ArrayList)value.Clone();
                    OnDirectoriesInLibraryChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Resolves membership by precedence: an exact selected match, then an exact unselected
        /// match, then exact select-all and unselect-all matches, and only paths in none of the
        /// lists fall back to the ancestor walk. Example: with select-all {C:\A} and unselected
        /// {C:\A\B}, C:\A\B gives false at the second check. C:\A\B\C reaches IsParentSelectAll,
        /// which passes C:\A\B and finds C:\A, giving true.
        /// </summary>
        public bool IsInLibrary(string path)
        {
            lock (selectedDirectoriesList.SyncRoot)
            {
                if (selectedDirectoriesList.Contains(path))
                    return true;
            }
            lock (unselectedDirectoriesList.SyncRoot)
            {
                if (unselectedDirectoriesList.Contains(path))
                    return false;
            }
            lock (selectAllDirectoriesList.SyncRoot)
            {
                if (selectAllDirectoriesList.Contains(path))
                    return true;
            }
            lock (unselectAllDirectoriesList.SyncRoot)
            {
                if (unselectAllDirectoriesList.Contains(path))
                    return false;
            }
            return IsParentSelectAll(path);
        }
        /// <summary>
        /// True when the path is a select-all root, when any selected or select-all entry lies
        /// below it, or when the path itself inherits select-all from an ancestor; for example,
        /// with selected {C:\A\B}, C:\A gives true.
        /// </summary>
        public bool IsAnyChildDirectorySelected(string path)
        {
            lock (selectAllDirectoriesList.SyncRoot)  //order matters for deadlock avoidance
            {
                if (selectAllDirectoriesList.Contains(path))
                    return true;
            }
            // IsAncestor walks the disk parent chain for each entry, so the cost grows with the
            // list size and the path depth.
            lock (selectedDirectoriesList.SyncRoot)
            {
                foreach (string dir in selectedDirectoriesList)
                {
                    if (IsAncestor(path, dir))
                        return true;
                }
            }
            lock (selectAllDirectoriesList.SyncRoot)
            {
                foreach (string dir in selectAllDirectoriesList)
                {
                    if (IsAncestor(path, dir))
                        return true;
                }
            }
            if (IsParentSelectAll(path))
                return true;
            return false;
        }
        /// <summary>
        /// Walks up from the path itself, and the nearest level found in either all-list decides: a
        /// select-all match gives true, an unselect-all match gives false. Example: with select-all
        /// {C:\} and unselect-all {C:\Temp}, C:\Temp\X climbs to C:\Temp and returns false, while
        /// C:\Work climbs to C:\ and returns true.
        /// </summary>
        public bool IsParentSelectAll(string path)
        {
            lock (selectAllDirectoriesList.SyncRoot)
            {
                if (selectAllDirectoriesList.Contains(path))
                    return true;
            }
            lock (unselectAllDirectoriesList.SyncRoot)
            {
                if (unselectAllDirectoriesList.Contains(path))
                    return false;
            }
            // don't try to get parent of mycomputer - algorithm is recursive, and will get stuck
            if (path == MyComputer.Path)
                return false;

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            string parentPath = "";

            // Parent is null at a drive root or a UNC share root. A drive root continues at
            // MyComputer.Path, whose own select-all state is checked before the walk ends there. A
            // UNC path continues only at a network-places folder that holds a shortcut whose
            // target equals the path.
            if (dirInfo.Parent == null)
            {
                //Perhaps is a network path.
                if (dirInfo.FullName.StartsWith(@"\\"))
                {
                    //Look for a shortcut to this path in MyNetworkPlaces
                    MyNetworkPlaces myNetworkPlaces = new MyNetworkPlaces(null);
                    foreach (DirectoryInfo networkDir in myNetworkPlaces.Children)
                    {
                        // Only .lnk shortcuts are considered, and a target that DirectoryInfo
                        // rejects is skipped by the empty catch.
                        FileInfo[] shortcutFiles = networkDir.GetFiles("*.lnk");
                        if (shortcutFiles.Length > 0)
                        {
                            foreach (FileInfo shortcutFile in shortcutFiles)
                            {
                                //Get the .lnk shortcut info
                                ShellShortcut shortcut = new ShellShortcut(shortcutFile.FullName);
                                string networkPath = shortcut.Path;
                                try
                                {
                                    DirectoryInfo networkLinkDirInfo = new DirectoryInfo(networkPath);
                                    if (path == networkLinkDirInfo.FullName)
                                    {
                                        //assume there is only one .lnk shortcut to the folder
                                        parentPath = networkDir.FullName;
                                        break;
                                    }
                                }
                                catch
                                {
                                    //for network folders in windows xp - "detailed sub folder" property is not initialized unless the user
                                    //selects view-details.  Rather than dealing with this let's just ignore network sub folders in windows xp.
                                    //This only applies to older versions, e.g. if user upgrades from win98 to winxp.

                                }
                            }
                        }
                        if (parentPath != "")
                            break;
                    }
                    if (parentPath == "")
                        return false; // couldn't find the network drive in MyNetworkPlaces
                }
                else
                    parentPath = MyComputer.Path;
            }
            else
                parentPath = dirInfo.Parent.FullName;

            // Recurses one level up, so the list checks at the top run again at every level.
            return IsParentSelectAll(parentPath); //recurse
        }

        #region "Show directories methods"

        /// <returns>true if path became selected due to this call. false if it was previously selected, 
        /// so the caller does not need to refresh directories </returns>
        public bool AddToSelectedDirectories(string path)
        {
            // Dropping an exact exclusion first lets IsInLibrary see the path again. A path
            // already covered by a select-all ancestor is then not added to the selected list; in
            // that case the method returns false and raises no event.
            lock (unselectedDirectoriesList.SyncRoot)
            {
                unselectedDirectoriesList.Remove(path);
            }
            bool theReturn = false;
            lock (selectedDirectoriesList.SyncRoot)
            {
                if (!IsInLibrary(path)) //don't want to add redundant record to selectedDirectoriesList
                {
                    selectedDirectoriesList.Add(path);
                    theReturn = true;
                }
            }

            // don't raise events unless it's necessary:
            if (theReturn)
                OnDirectoriesInLibraryChanged();
            return theReturn;
        }
        /// <summary>
        /// Records an exclusion only for a path currently in the library, then drops any exact
        /// selected entry in every case. A path that is only selected passes IsInLibrary through
        /// the selected list, so it ends up unselected and no longer selected.
        /// </summary>
        public void AddToUnselectedDirectories(string path)
        {
            // if path is not in library, no action
            bool raiseEvent = false;
            lock (unselectedDirectoriesList.SyncRoot)
            {
                if (IsInLibrary(path))
                {
                    unselectedDirectoriesList.Add(path);
                    raiseEvent = true;
                }
            }
            lock (selectedDirectoriesList.SyncRoot)
            {
                selectedDirectoriesList.Remove(path);
            }
            if (raiseEvent)
                OnDirectoriesInLibraryChanged();
        }
        /// <returns>true if path became selected due to this call. false if 
        /// it was previously selected, so the caller does not need to refresh directories </returns>
        public bool AddToSelectAllDirectories(string path)
        {
            lock (unselectAllDirectoriesList.SyncRoot)
            {
                unselectAllDirectoriesList.Remove(path);
            }

            // Every entry equal to or below the path is discarded from all four lists, so the new
            // root alone decides its subtree, and earlier selections or exclusions inside it are
            // lost.
            RemoveThisAndChildrenFromList(path, unselectedDirectoriesList);
            RemoveThisAndChildrenFromList(path, selectedDirectoriesList);
            RemoveThisAndChildrenFromList(path, unselectAllDirectoriesList);
            RemoveThisAndChildrenFromList(path, selectAllDirectoriesList);
            bool theReturn;

            lock (selectAllDirectoriesList.SyncRoot)
            {
                if (!selectAllDirectoriesList.Contains(path))
                {
                    selectAllDirectoriesList.Add(path);
                    theReturn = true;
                }
                else
                {
                    theReturn = false;
                }
            }
            // Raised unconditionally, unlike in AddToSelectedDirectories, since the pruning above
            // may already have changed the lists.
            OnDirectoriesInLibraryChanged();

            return theReturn;
        }
        /// <summary>
        /// Mirrors AddToSelectAllDirectories: clears every explicit entry at or below the path,
        /// then records the path as an unselect-all root. The pruning of the unselect-all list
        /// removes any earlier copy, so the add does not duplicate it.
        /// </summary>
        public void AddToUnselectAllDirectories(string path)
        {
            lock (selectAllDirectoriesList.SyncRoot)
            {
                selectAllDirectoriesList.Remove(path);
            }

            RemoveThisAndChildrenFromList(path, unselectedDirectoriesList);
            RemoveThisAndChildrenFromList(path, selectedDirectoriesList);
            RemoveThisAndChildrenFromList(path, unselectAllDirectoriesList);
            RemoveThisAndChildrenFromList(path, selectAllDirectoriesList);

            lock (unselectAllDirectoriesList.SyncRoot)
            {
                unselectAllDirectoriesList.Add(path);
            }

            OnDirectoriesInLibraryChanged();
        }
        /// <summary>
        /// Climbs the parent chain from childPath and compares each FullName with
        /// potentialAncestorPath as exact strings, so the ancestor must be spelled as
        /// DirectoryInfo.FullName produces it. Example: IsAncestor(C:\A, C:\A\B\C) checks C:\A\B,
        /// recurses, then matches C:\A and returns true; a path is not its own ancestor.
        /// </summary>
        private bool IsAncestor(string potentialAncestorPath, string childPath)
        {
            DirectoryInfo childDirInfo = new DirectoryInfo(childPath);
            DirectoryInfo parentDirInfo;

            try
            {
                parentDirInfo = childDirInfo.Parent; // this issues parent for this path  
            }
            catch (Exception)
            {
                // parent is inaccessible (i.e. stop searching up)
                return false;
            }

            // At a drive root, MyComputer.Path counts as the ancestor of everything. A UNC root
            // continues through its network-places shortcut folder, and any other root ends the
            // climb with false.
            if (parentDirInfo == null) //perhaps is a network serv 
            {
                if (potentialAncestorPath == MyComputer.Path)
                    return true;
                if (childPath.StartsWith(@"\\")) //could be a network machine
                {
                    //Look for a shortcut to this path in MyNetworkPlaces
                    MyNetworkPlaces myNetworkPlaces = new MyNetworkPlaces(null);
                    foreach (DirectoryInfo networkDir in myNetworkPlaces.Children)
                    {
                        FileInfo[] shortcutFiles = networkDir.GetFiles("*.lnk");
                        if (shortcutFiles.Length > 0)
                        {
                            foreach (FileInfo shortcutFile in shortcutFiles)
                            {
                                //Get the .lnk shortcut info
                                ShellShortcut shortcut = new ShellShortcut(shortcutFile.FullName);
                                string networkPath = shortcut.Path;
                                try
                                {
                                    DirectoryInfo networkLinkDirInfo = new DirectoryInfo(networkPath);
                                    if (childPath == networkLinkDirInfo.FullName)
                                    {
                                        //assume there is only one .lnk shortcut to the folder
                                        parentDirInfo = networkDir;
                                        break;
                                    }
                                }
                                catch
                                {
                                    //for network folders in windows xp - "detailed sub folder" property is not initialized unless the user
                                    //selects view-details.  Rather than dealing with this let's just ignore network sub folders in windows xp.
                                    //This only applies to older versions, e.g. if user upgrades from win98 to winxp.

                                }
                            }
                        }
                        if (parentDirInfo != null)
                            break;
                    }
                    if (parentDirInfo == null)
                        return false; // couldn't find the network drive in MyNetworkPlaces
                }
                else
                    return false;
            }

            // A network-places folder found above becomes the next level, so the climb continues
            // upward from that folder.
            if (parentDirInfo.FullName == potentialAncestorPath)
                return true;
            return IsAncestor(potentialAncestorPath, parentDirInfo.FullName); //recurse 
        }

        #endregion

        #region Get results

        /// <summary>
        /// Synchronous form with no progress reports and no cancellation.
        /// </summary>
        public ArrayList GetAllDirectoriesInLibrary()
        {
            return GetAllDirectoriesInLibrary(null);
        }
        /// <summary>
        /// BackgroundWorker.DoWork handler; the expanded list becomes the worker's result.
        /// </summary>
        public void GetAllDirectoriesInLibrary(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = GetAllDirectoriesInLibrary(worker);
        }
        /// <summary>
        /// Starts from a copy of the selected paths, adds every existing directory under each
        /// select-all root except unselect-all subtrees, then drops exact unselected paths.
        /// Example: selected {D:\X}, select-all {C:\A} with subfolders B and C, unselect-all
        /// {C:\A\C}, unselected {C:\A\B}. Expansion adds C:\A and C:\A\B and skips C:\A\C entirely.
        /// Removal then leaves {D:\X, C:\A} plus any folders inside C:\A\B.
        /// </summary>
        private ArrayList GetAllDirectoriesInLibrary(BackgroundWorker worker)
        {
            // make a copy of all the selected so we don't lock one arraylist for too long
            ArrayList allSelected;
            lock (selectedDirectoriesList.SyncRoot)
            {
                // Selected paths are taken as they are, without checking that they exist on disk.
                allSelected = new ArrayList(selectedDirectoriesList);
            }
            ArrayList selectAllDirectories;
            lock (selectAllDirectoriesList.SyncRoot)
            {
                selectAllDirectories = new ArrayList(selectAllDirectoriesList);
            }
            foreach (string pathStr in selectAllDirectories)
            {
                AddSelectedSubdirectories(pathStr, allSelected, worker);
            }

            // remove un-selected
            lock (unselectedDirectoriesList.SyncRoot)
            {
                // Only exact paths are removed, so directories below an unselected one stay in the
                // result.
                foreach (string pathStr in unselectedDirectoriesList)
                {
                    allSelected.Remove(pathStr);
                }
            }
            // A cancelled run yields an empty list rather than a partial one.
            if (worker != null && worker.CancellationPending)
                allSelected.Clear();
            return allSelected;
        }
        /// <summary>
        /// Depth-first expansion that appends to directoriesList. It returns early on cancellation,
        /// for a missing directory other than the virtual MyComputer folder, and at an unselect-all
        /// root, which prunes that whole subtree.
        /// </summary>
        private void AddSelectedSubdirectories(string path, ArrayList directoriesList, BackgroundWorker worker)
        {

            if (worker != null && worker.CancellationPending)
                return;

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists && path != MyComputer.Path) //mycomputer is a virtual folder
                return;

            lock (unselectAllDirectoriesList.SyncRoot)
            {
                if (unselectAllDirectoriesList.Contains(path))
                    return;
            }

            // The Contains check keeps an already selected path, or one reached through nested
            // select-all roots, from being listed twice, while its subdirectories are still
            // visited. Progress is reported only for newly added paths.
            if (!directoriesList.Contains(path))
            {
                if (worker != null)
                {
                    ProgressReport pR = new ProgressReport();
                    pR.LatestActionTitle = "Scanning directories...";
                    pR.LatestPath = path;
                    pR.NumPartsFound = 0;
                    worker.ReportProgress(0, pR);
                }

                directoriesList.Add(path);
            }

            try
            {
                DirectoryInfo[] subDirectories;
                // MyComputer has no real subdirectories, so its children are the drives.
                if (path == MyComputer.Path) //special case for "my computer" folder
                    subDirectories = MyComputer.AllDrives;
                else
                    subDirectories = dirInfo.GetDirectories();

                foreach (DirectoryInfo directory in subDirectories)
                {
                    string subDirectoryPath = directory.FullName;

                    AddSelectedSubdirectories(subDirectoryPath, directoriesList, worker);
                }
            }
            catch (Exception)
            {//for network directories, there are no subdirectories (so stop recursion)
            }
        }
        /// <summary>
        /// Matches are collected while enumerating under the lock and removed only after the loop,
        /// because changing an ArrayList inside its foreach throws InvalidOperationException.
        /// </summary>
        private void RemoveThisAndChildrenFromList(string path, IList list)
        {
            ArrayList removalList = new ArrayList();

            lock (list.SyncRoot)
            {
                foreach (string dir in list)
                {
                    if (dir == path)
                    {
                        removalList.Add(dir);
                    }
                    else if (IsAncestor(path, dir))
                    {
                        removalList.Add(dir);
                    }
                }
            }
            foreach (string dir in removalList)
            {
                list.Remove(dir);
            }
        }
        #endregion

        #region serialization methods

        /// <summary>
        /// Writes copies obtained through the properties, each taken under its list's lock; the key
        /// names must match the deserialization constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("selectAllDirectoriesList", SelectAllDirectories, GetType());
            info.AddValue("unselectAllDirectoriesList", UnselectAllDirectories, GetType());
            info.AddValue("selectedDirectoriesList", SelectedDirectories, GetType());
            info.AddValue("unselectedDirectoriesList", UnselectedDirectories, GetType());
        }

        /// <summary>
        /// Returns null for any failure, such as a missing file or content that is not a serialized
        /// manager, so callers must test the result.
        /// </summary>
        public static LibraryDirectoryManager RestoreFromFile(string libraryPath)
        {
            try
            {
                LibraryDirectoryManager libraryDirMgr;
                FileStream stream = new FileStream(libraryPath, FileMode.Open);
                SoapFormatter formatter = new SoapFormatter();
                libraryDirMgr = (LibraryDirectoryManager)formatter.Deserialize(stream);
                stream.Close();
                return libraryDirMgr;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the manager as SOAP to the given path; any failure is swallowed, so the caller
        /// gets no sign when nothing was saved.
        /// </summary>
        public void Save(string libraryFileSavePath)
        {
            try
            {
                // Open file for writing and get stream
                FileStream stream = new FileStream
                    (libraryFileSavePath, FileMode.OpenOrCreate, FileSystemRights.WriteData, FileShare.ReadWrite, 8, FileOptions.None);
                // OpenOrCreate keeps an existing file's bytes, so truncating first stops a shorter
                // save from leaving old data at the end.
                stream.SetLength(0);

                // Serialize the object and store in file.
                // Serialization writes a text version of the object to the stream.
                SoapFormatter formatter = new SoapFormatter();
                formatter.Serialize(stream, this);

                // Close the file.
                stream.Close();
            }
            catch
            {
            }

        }

        #endregion

        /// <summary>
        /// Invokes the handlers synchronously on the calling thread; the property setters call it
        /// while holding a list lock.
        /// </summary>
        public virtual void OnDirectoriesInLibraryChanged()
        {
            if (DirectoriesInLibraryChanged != null)
                DirectoriesInLibraryChanged(this, new EventArgs());
        }

        /// <summary>
        /// DoWork handler; the sender must be the BackgroundWorker, and setting Cancel lets
        /// RunWorkerCompleted report the run as cancelled.
        /// </summary>
        public void GetAllCADFiles(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = GetAllCADFiles(worker);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        public void GetAllCADFolders(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = getAllCADFolders(worker);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same expansion as GetAllDirectoriesInLibrary, plus a "No action" report when the library
        /// is empty. The worker needs WorkerReportsProgress set, since ReportProgress throws
        /// InvalidOperationException otherwise.
        /// </summary>
        private ArrayList getAllCADFolders(BackgroundWorker worker)
        {
            ArrayList allLibraryDirectories = GetAllDirectoriesInLibrary(worker);
            if (allLibraryDirectories == null)
                return null;
            if (allLibraryDirectories.Count == 0)
            {
                ProgressReport pR = new ProgressReport();
                pR.LatestActionTitle = "No action...";
                pR.LatestPath = "Either no files indexed or no directories are selected for indexing";
                pR.NumPartsFound = 0;
                worker.ReportProgress(0, pR);
            }
            if (worker.CancellationPending)
            {
                allLibraryDirectories.Clear();
            }
            return allLibraryDirectories;
        }
        /// <summary>
        /// Lists only the files directly inside each library directory, since the expansion already
        /// produced every directory. A file whose extension MeshLoader accepts is counted and,
        /// unless its name starts with "~$" or it no longer exists, queued for indexing.
        /// Shape-search support is counted separately, and a cumulative report follows each
        /// directory.
        /// </summary>
        private ArrayList GetAllCADFiles(BackgroundWorker worker)
        {
            string extension = null;

            ArrayList allLibraryDirectories = GetAllDirectoriesInLibrary(worker);
            int numCADFilesFound = 0;
            int numShapeSearchFilesFound = 0;
            int numDirs;
            if (allLibraryDirectories != null)
                numDirs = allLibraryDirectories.Count;
            else
                return null;

            ArrayList partFileInfosToIndexList = new ArrayList();
            if (allLibraryDirectories.Count == 0)
            {
                ProgressReport pR = new ProgressReport();
                pR.LatestActionTitle = "No action...";
                pR.LatestPath = "Either no files indexed or no directories are selected for indexing";
                pR.NumPartsFound = 0;
                pR.PartFileInfosToIndexList = partFileInfosToIndexList;
                pR.AllDirectoriesInLibraryList = allLibraryDirectories;
                worker.ReportProgress(0, pR);
            }

            // A directory that cannot be listed is skipped by the empty catch. Cancellation is
            // checked before each directory and before each file, and either way the result is an
            // empty list.
            for (int i = 0; i < numDirs && !worker.CancellationPending; i++)
            {
                try
                {
                    string path = (string)allLibraryDirectories[i];
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    FileInfo[] fileInfos = dirInfo.GetFiles();
                    foreach (FileInfo fileInfo in fileInfos)
                    {
                        if (worker.CancellationPending)
                        {
                            allLibraryDirectories.Clear();
                            return allLibraryDirectories;
                        }
                        if (MeshLoader.AcceptsExtension(fileInfo.FullName, out extension))
                        {
                            // The count includes skipped "~$" files, so NumPartsFound can exceed
                            // the number of queued files.
                            numCADFilesFound++;

                            // check that its not a temp file - but don't delete
                            if ((!(fileInfo.Name.StartsWith("~$"))) && fileInfo.Exists)
                            {
                                partFileInfosToIndexList.Add(fileInfo);
                            }
                        }
                        // Tested independently, so one file can count in both totals.
                        if (MeshLoader.AcceptsExtensionForShapeSearch(fileInfo.FullName, out extension))
                        {
                            numShapeSearchFilesFound++;
                        }
                    }
                    ProgressReport pR = new ProgressReport();
                    pR.LatestActionTitle = "Finding CAD files...";
                    pR.LatestPath = numCADFilesFound.ToString() + " CAD files found.\r\n\r\n" + path;
                    pR.NumPartsFound = numCADFilesFound;
                    pR.NumShapeSearchPartsFound = numShapeSearchFilesFound;
                    pR.PartFileInfosToIndexList = partFileInfosToIndexList;
                    pR.AllDirectoriesInLibraryList = allLibraryDirectories;
                    worker.ReportProgress(0, pR);
                }
                catch
                {
                }
            }
            if (worker.CancellationPending)
                partFileInfosToIndexList.Clear();
            return partFileInfosToIndexList;
        }
    }
}
