/*
 * Wraps the AttributeConfiguration used to sort. It is set only in the constructor and exposed
 * read-only.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable]
	[DataContract]
	public class SortingQuery
	{
		private AttributeConfiguration queryAttributeConfiguration;

		public SortingQuery(AttributeConfiguration inAttributeConfiguration)
		{
			queryAttributeConfiguration = inAttributeConfiguration;
		}

		public AttributeConfiguration QueryAttributeConfiguration
		{
			get { return queryAttributeConfiguration; }
		}
	}
}
