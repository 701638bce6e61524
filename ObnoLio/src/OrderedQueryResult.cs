/*
 * Holds parts in ranked order as a query result. The list is copied once in the constructor and
 * can only be read back afterwards.
 */
using System.Collections;
using System.ServiceModel;

namespace ObnoLio
{
	/// <summary>
	/// Query result holding an ordered list of parts.
	/// </summary>
    [ServiceContract]    
	public class OrderedQueryResult : QueryResult
	{
        private ArrayList orderedPartsList;

		public OrderedQueryResult(ArrayList inOrderedPartsList)
		{
            // This is a shallow copy: the caller's later changes to its list don't reach this
            // result, but the parts are shared.
            orderedPartsList = (ArrayList)inOrderedPartsList.Clone();
		}


        public ArrayList OrderedPartsList
        {
            get
            {
                return orderedPartsList;
            }
        }
	}
}
