/*
 * A Dictionary that the XmlSerializer can read and write. Each entry is stored as an item element
 * holding a key and a value element, each serialized with an XmlSerializer for its own type.
 * WriteXml writes only the items inside the element the serializer opens, while ReadXml reads
 * through that wrapper's own end tag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable()]
	[XmlRootAttribute("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		/// <summary>
		/// Passes binary deserialization through to Dictionary's serialization constructor, to go
		/// with the Serializable attribute.
		/// </summary>
		protected SerializableDictionary(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{}

		#region IXmlSerializable Members

		public SerializableDictionary()
		{
		}
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			// An empty wrapper such as <dictionary /> has no end tag, so the method returns after
			// stepping past it.
			if (wasEmpty)
				return;

			while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				reader.ReadStartElement("item");

				reader.ReadStartElement("key");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement("value");
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				// Add throws if the XML holds the same key twice.
				this.Add(key, value);

				reader.ReadEndElement();
				// Skips whitespace so the loop test sees either the next item or the closing tag.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			foreach (TKey key in this.Keys)
			{
				writer.WriteStartElement("item");

				writer.WriteStartElement("key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("value");
				TValue value = this[key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}

		#endregion
	}
}
