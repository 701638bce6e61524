/*
 * Holds a display name, an untyped parent object and a growing list of folders added through
 * AddFolder. ToString returns the name. Folders returns the live list itself rather than a copy,
 * so callers' changes show up here.
 */
using System.Collections;

namespace ObnoLio.ApplicationSupport
{
	public class FolderRoot
	{

      #region Private Members

      private object folderRootParent;
      private string folderRootName;
		private ArrayList  folders = new ArrayList();

      #endregion

      #region Public Members

      public FolderRoot(string name, object parent)
      {
         this.folderRootName = name;
         this.folderRootParent = parent;
      }

		public void AddFolder(Folder folder)
		{
			this.folders.Add(folder);
		}

      public ArrayList Folders
      {
         get
         {  
            return folders;
         }
      }

      public object Parent
      {
         get
         {
            return folderRootParent;
         }
      }

      public override string ToString()
      {
         return folderRootName;
      }

      #endregion
   }
}
