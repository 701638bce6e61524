using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObnoLio.Batch
{
    /// <summary>
    /// The root tag is fixed by XmlRoot, so renaming the class does not change saved connection
    /// files.
    /// </summary>
    [Serializable]
    [XmlRoot("ObnoLioConnections")] // The xml tag for this class is to be ObnoLioConnections.
    public class ObnoLioConnections
    {
        /// <summary>
        /// An empty constructor - required for serialisation.
        /// </summary>
        public ObnoLioConnections()
        {
            // Starting with an empty list lets callers add entries at once, and a file with no
            // entries gives an empty list rather than null.
            obnolioDetailsList_ = new List<ObnoLioDetails>();
        }

        /// <summary>
        /// A list of ObnolioDetails.
        /// </summary>
        /// <param name="obnolioDetailsList">A list of ObnolioDetails to be ingested into SAS.</param>
        public ObnoLioConnections(List<ObnoLioDetails> obnolioDetailsList)
        {
            // Unlike the empty constructor, this keeps whatever is passed, including null.
            obnolioDetailsList_ = obnolioDetailsList;
        }

        /// <summary>
        /// A list of ObnolioDetails.
        /// </summary>
        public List<ObnoLioDetails> ObnolioDetailsList
        {
            get { return obnolioDetailsList_; }
            set { obnolioDetailsList_ = value; }
        }

        private List<ObnoLioDetails> obnolioDetailsList_;

    }
}
