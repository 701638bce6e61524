/*
 * Stores a file's full path and takes its bare name from FileInfo at construction; reassigning
 * FullName later leaves FileName unchanged. GetFileInfo builds a fresh FileInfo from the stored
 * full path on each call.
 */
namespace ObnoLio
{
using System.IO;

    public abstract class IndexFileEntity
    {
        #region Data Members

        private string fileName;
        private string fullName;

        #endregion

        #region Properties

        public virtual string FileName { get { return fileName; } set { fileName = value; } }
        public virtual string FullName { get { return fullName; } set { fullName = value; } }

        #endregion

        #region Constructors


        public IndexFileEntity(string fileFullName)
        {
            fullName = fileFullName;
            fileName = new FileInfo(fileFullName).Name;
        }

        #endregion

        #region Public Methods
        public virtual FileInfo GetFileInfo()
        {

            return new FileInfo(fullName);
        }
        #endregion


    }
}
