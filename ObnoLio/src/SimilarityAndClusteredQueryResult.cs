/*
 * A data contract result carrying four ArrayLists: similar parts, two cluster lists and
 * unclustered parts. The KnownType attributes let the DataContractSerializer handle the Part and
 * ArrayList objects inside these untyped lists.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

namespace ObnoLio
{
	[Serializable()]
	[DataContract]
	[KnownType(typeof(ArrayList))]
	[KnownType(typeof(Part))]
	public class SimilarityAndClusteredQueryResult : QueryResult
	{
		#region Public Methods

		/// <summary>
		/// Leaves all four lists null until the properties are set.
		/// </summary>
		public  SimilarityAndClusteredQueryResult()
		{
		}
		
		public SimilarityAndClusteredQueryResult(
			ArrayList inSimilarPartsList,
			ArrayList inClusters1, 
			ArrayList inClusters2,
			ArrayList inUnclusteredParts)
		{
			// ArrayList.Clone makes shallow copies, so the result owns its lists but shares the
			// part objects in them; any null argument throws.
			_similarPartsList = (ArrayList) inSimilarPartsList.Clone();

			_clusters1 = (ArrayList)inClusters1.Clone();
			_clusters2 = (ArrayList)inClusters2.Clone();

			_unclusteredPartsList = (ArrayList)inUnclusteredParts.Clone();
		}
		#endregion

		#region Public Data Members
		/// <summary>
		/// The setters store the given list itself, without copying it.
		/// </summary>
		[DataMember()]
		public ArrayList similarPartsList
		{
			get
			{
				return _similarPartsList;
			}
			set
			{
				_similarPartsList = value;
			}
		}
		[DataMember()]
		public ArrayList clusters1
		{
			get
			{
				return _clusters1;
			}
			set
			{
				_clusters1 = value;
			}
		}
		[DataMember()]
		public ArrayList clusters2
		{
			get
			{
				return _clusters2;
			}
			set
			{
				_clusters2 = value;
			}
		}
		[DataMember()]
		public ArrayList unclusteredPartsList
		{
			get
			{
				return _unclusteredPartsList;
			}
			set
			{
				_unclusteredPartsList = value;
			}
		}
		#endregion
		
		#region Private/Protected Methods

		#endregion

		#region Private/Protected Data Members
		private ArrayList _similarPartsList;
		private ArrayList _clusters1;
		private ArrayList _clusters2;
		private ArrayList _unclusteredPartsList;

		#endregion
	

	}
}
