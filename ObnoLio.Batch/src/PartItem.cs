using System;
using System.Xml.Serialization;

namespace ObnoLio.Batch
{
    /// <summary>
    /// Every member is a public read/write property so XmlSerializer can round-trip it; without
    /// XmlRoot the element name comes from the class name.
    /// </summary>
    [Serializable]
    public class PartItem
    {
        /// <summary>
        /// A part to be uploaded to SAS
        /// </summary>
        /// <param name="uri">The unique id.</param>
        /// <param name="cadFilePath">The path to where the file exists on the local filesystem.</param>
        /// <param name="dataSource">Where the part was originated in eg. block library, purchased part, ...</param>
        /// <param name="propertySet">Addtional meta data to go with the part.</param>
        public PartItem(string uri, string cadFilePath, string dataSource, PropertySet propertySet)
        {
            // No checks are made here, so a missing id or path only surfaces once the part is
            // used.
            uri_ = uri;
            cadFilePath_ = cadFilePath;
            dataSource_ = dataSource;
            propertySet_ = propertySet;
        }

        /// <summary>
        /// An empty constructor - required for serialisation.
        /// </summary>
        public PartItem() { }

        /// <summary>
        /// The unique id.
        /// </summary>
        public string Uri
        {
            get { return uri_; }
            set { uri_ = value; }
        }


        /// <summary>
        /// The path to where the file exists on the local filesystem.
        /// </summary>
        public string CadFilePath
        {
            get { return cadFilePath_; }
            set { cadFilePath_ = value; }
        }

        /// <summary>
        /// Where the part was originated in eg. block library, purchased part, ...
        /// </summary>
        public string DataSource
        {
            get { return dataSource_; }
            set { dataSource_ = value; }
        }

        /// <summary>
        /// Addtional meta data to go with the part.
        /// </summary>
        public PropertySet PropertySet
        {
            get { return propertySet_; }
            set { propertySet_ = value; }
        }


        /// <summary>
        /// Uri is meant to be unique across the batch, but nothing in this class enforces it, so
        /// duplicates must be caught by the code that builds or reads the list.
        /// </summary>
        private string uri_;
        private string cadFilePath_;
        private string dataSource_;
        private PropertySet propertySet_;
    }
}
