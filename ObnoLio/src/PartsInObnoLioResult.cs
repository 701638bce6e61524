using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ObnoLio
{
    /// <summary>
    /// This class is type of query result that the DBLayerPartFinder will return when it has been asked to find nearby parts
    /// </summary>
    [DataContract]
    [KnownType(typeof(System.Collections.ArrayList))]
    [KnownType(typeof(Part))]
    [Serializable()]
    public class PartsInObnoLioResult
    {
        #region Private Variables

        /// <summary>
        /// Probe result List
        /// </summary>
        private System.Collections.ArrayList partsInObnoLioBoxList_;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public PartsInObnoLioResult()
        {
            // Starts as an empty list, so a result with no parts found is empty rather than null.
            partsInObnoLioBoxList_ = new System.Collections.ArrayList();
        }

        #endregion

        #region Datamembers

        /// <summary>
        /// Datamember access for the List
        /// </summary>
        [DataMember]
        public System.Collections.ArrayList PartsInObnoLioResultList
        {
            // The live list is returned, not a copy, so callers share and can change it.
            get { return partsInObnoLioBoxList_; }
            // The setter can assign null, for example through deserialization, so readers should
            // handle a null list.
            set { partsInObnoLioBoxList_ = value; }
        }

        #endregion

    }

    
}
