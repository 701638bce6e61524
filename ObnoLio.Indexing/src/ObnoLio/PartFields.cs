/*
 * Builds the seven stored Lucene fields that describe one indexed part: its URI in two forms, its
 * name, its creation and modification times, its length and a location number. The property-set
 * values are kept as strings, so times and lengths compare as text rather than as dates or
 * numbers.
 */
using System;
using Lucene.Net.Documents;
namespace ObnoLio
{
	/// <summary>
	/// Summary description for Fields.
	/// </summary>
	public class PartFields
	{
		private Field uri_;
		private Field uri_tokenised_;
		private Field name_;
		private Field created_;
		private Field modified_;
		private Field length_;
		private Field location_;

		public Field Uri
		{
			get { return uri_;}
			set { uri_ = value;}
		}
		public Field UriTokenised
		{
			get { return uri_tokenised_;}
			set { uri_tokenised_ = value;}
		}
		public Field Name
		{
			get { return name_;}
			set { name_ = value;}
		}
		public Field Created
		{
			get { return created_;}
			set { created_ = value;}
		}
		public Field Modified
		{
			get { return modified_;}
			set { modified_ = value;}
		}
		public Field Length
		{
			get { return length_;}
			set { length_ = value;}
		}
		public Field Location
		{
			get { return location_;}
			set { location_ = value;}
		}

		public PartFields(Part part, long location)
		{
			// StringField indexes the whole URI as one token for exact lookup, while the TextField
			// copy below is analyzed so that pieces of the path can be searched.
			uri_ = new StringField("uri",
				part.Uri.AbsoluteUri,
				Field.Store.YES);

			uri_tokenised_ = new TextField("uri_tokenised",
				part.Uri.AbsoluteUri,
				Field.Store.YES);

			name_ = new StringField("filename",
				part.PropertySet.GetValue("FullName"),
				Field.Store.YES);

			created_ = new StringField("created",
				part.PropertySet.GetValue("CreationTime"),
				Field.Store.YES);

			modified_ = new StringField("modified",
				part.PropertySet.GetValue("LastWriteTime"),
				Field.Store.YES);

			length_ = new StringField("length",
				part.PropertySet.GetValue("Length"),
				Field.Store.YES);

			location_ = new StringField("location",
				location.ToString(),
				Field.Store.YES);
		}
	}
}
