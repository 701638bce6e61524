/*
 * A data contract holder for the parts found by a text query, kept in one ArrayList whose Part
 * entries the KnownType attributes let the serializer handle.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

namespace ObnoLio
{
	[Serializable()]
	[DataContract]
	[KnownType(typeof(Part))]
	[KnownType(typeof(ArrayList))]
	public class TextQueryResult
	{
		public TextQueryResult()
		{
			// Starts with an empty list, so a new result reads as empty rather than null.
			textQueryResultPartsList_ = new ArrayList();
		}

		#region Public Data Member Accessors
		[DataMember()]
		public ArrayList TextQueryResultPartsList 
		{
			get
			{
				return textQueryResultPartsList_;
			}
			set
			{
				textQueryResultPartsList_ = value;
			}
		}
		#endregion

		#region Private Data Members
		private ArrayList textQueryResultPartsList_;
		#endregion
	}
}
