/*
 * Gives a name to a set of files. The array is copied both in the constructor and in the setter,
 * so it stays separate from the caller's array.
 */
using System.IO;

namespace ObnoLio
{
    public class PlayList
    {
        private FileInfo[] files;
        private string name;

        public PlayList(string inName, FileInfo[] inFiles)
        {
            // Only the array is copied; the FileInfo objects are shared.
            files = (FileInfo[]) inFiles.Clone();
            name = inName;
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public FileInfo[] Files
        {
            get
            {
                // Returns the stored array itself, so writes to its slots change this playlist.
                return files;
            }

            set
            {
                files = (FileInfo[])value.Clone();
            }
        }
    }
}
