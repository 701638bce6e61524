/*
 * Hit pairs a Lucene document with its score; the delegate handles indexed-part-count change
 * events.
 */
using Lucene.Net.Search;
using Lucene.Net.Index;


namespace ObnoLio
{
	public struct Hit
	{
		public Lucene.Net.Documents.Document document;
		public float score;
	}

	public delegate void NumPartsInIndexChangedEventHandler(object sender, NumIndexedPartsChangedEventArgs e);
}
