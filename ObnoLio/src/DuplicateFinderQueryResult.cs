using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ObnoLio
{
    /// <summary>
    /// This class is a query that will return query result that determines duplicated parts
    /// </summary>
    [KnownType(typeof(ArrayList))]
    [KnownType(typeof(Part))]
    [ServiceContract]
    [Serializable()]
    public class DuplicateFinderQueryResult : QueryResult
    {
        /// <summary>
        /// Each element is itself an ArrayList holding the parts that are duplicates of one
        /// another.
        /// </summary>
        private ArrayList duplicateClustersList;//each arraylist contains an ArrayList of parts that are duplicated with one another
        private ArrayList duplicatePartsList;//flat list of all parts identified as duplicates

        /// <summary>
        /// Constructor of DuplicateFinderQueryResult
        /// Will create new ArrayLists from arraylist parameters to ensure the data encapsulated by DuplicateFinderQueryResult is safe
        /// </summary>
        /// <param name="inDuplicateClustersList">clusters of duplicated parts</param>
        /// <param name="induplicatePartsList">flat list of duplicated parts</param>
        public DuplicateFinderQueryResult(ArrayList inDuplicateClustersList, ArrayList induplicatePartsList)
        {
            // Clone makes shallow copies, so later changes to the caller's lists do not affect
            // this result, but the Part objects are shared. A null argument throws here.
            duplicateClustersList = (ArrayList)inDuplicateClustersList.Clone();
            duplicatePartsList = (ArrayList)induplicatePartsList.Clone();
        }

        /// <summary>
        /// The setters assign the given list directly, without cloning as the constructor does.
        /// </summary>
        [DataMember]
        public ArrayList DuplicateClustersList
        {
            get { return duplicateClustersList; }
            set { duplicateClustersList = value; }
        }
        [DataMember]
        public ArrayList DuplicatePartsList
        {
            get { return duplicatePartsList; }
            set { duplicatePartsList = value; }
        }
    }
}
