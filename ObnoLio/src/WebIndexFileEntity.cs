/*
 * A serializable, data-contract variant of IndexFileEntity whose constructor and GetFileInfo just
 * pass through to the base class, so its name and path behaviour is unchanged.
 */
namespace ObnoLio
{
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class WebIndexFileEntity : IndexFileEntity 
    {
        #region Constructors

        public WebIndexFileEntity(string fileFullName)
            : base(fileFullName)
        {
        }
        #endregion

        #region Public Methods

        public override FileInfo GetFileInfo()
        {
            return base.GetFileInfo();
        }
        #endregion



    }
}
