/*
 * Reads and writes the indexer service settings as XML through XmlSerializer. The service name
 * settings and a list of index entries are the serialized fields.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PartBrowserIndexingService.Diagnostics;
using System.Collections;

namespace PartBrowserIndexingService.Configuration
{
	/// <summary>
	/// Configuration for the Indexer Server.
	/// </summary>

	public class IndexerServerConfig
	{
		/// <summary>
		/// Loads the configuration from file.
		/// </summary>
		public static IndexerServerConfig Load(string location)
		{
			// A missing file gives null instead of an exception, so callers must check for null.
			if (!File.Exists(location))
				return null;

			StreamReader rdr					= new StreamReader(location);
			XmlTextReader xreader			= new XmlTextReader(rdr);
			// With no resolver, external DTDs and entities in the file are not fetched.
			xreader.XmlResolver				= null;
			XmlSerializer s					= new XmlSerializer(typeof(IndexerServerConfig));
			IndexerServerConfig cfg			= (IndexerServerConfig) s.Deserialize(xreader);
			xreader.Close();

			return cfg;	
		}

		/// <summary>
		/// Saves the configuration to file.
		/// </summary>
		public void Save(string location)
		{
			XmlSerializer s					= new XmlSerializer(typeof(IndexerServerConfig));
			StreamWriter wtr					= new StreamWriter(location);
			s.Serialize(wtr, this);
			wtr.Close();
		}

		/// <summary>
		/// Service configuration
		/// </summary>
		public ServiceConfig ServiceConfiguration = new ServiceConfig();
		
		/// <summary>
		/// Written as an Indices element with one Index child per entry. The untyped list may hold
		/// only IndexConfig items for serialization to work.
		/// </summary>
		[System.Xml.Serialization.XmlArray("Indices")]
		[System.Xml.Serialization.XmlArrayItem("Index", typeof(IndexConfig))]
		public ArrayList Indices = new ArrayList();
	}
}
