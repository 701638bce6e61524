using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace pellenix.publisher.system
{
    /// <summary>
    /// The result of one publishing job as the publishing core writes it:
    /// &lt;result success="true|false"&gt; with source and destination (size attribute in MB),
    /// compression, error (description attribute, details as text) and eventInfo elements.
    /// Elements are read by local name.
    /// </summary>
    public class PublishingResult
    {
        protected XDocument m_resultXml;

        public PublishingResult(XDocument resultXml)
        {
            m_resultXml = resultXml;
        }

        public XDocument XML
        {
            get { return m_resultXml; }
        }

        public bool Result
        {
            get
            {
                bool success;
                XAttribute attribute = Root == null ? null : Root.Attribute("success");
                return attribute != null && bool.TryParse(attribute.Value, out success) && success;
            }
        }

        public string Source
        {
            get { return Value("source"); }
        }

        public string Destination
        {
            get { return Value("destination"); }
        }

        /// <summary>Size of the source file in MB.</summary>
        public double SourceSize
        {
            get { return Size("source"); }
        }

        /// <summary>Size of the published file in MB.</summary>
        public double DestinationSize
        {
            get { return Size("destination"); }
        }

        public string ComressionValue
        {
            get { return Value("compression"); }
        }

        /// <summary>The compression in %, null when the result has none (a failed one).</summary>
        public double? Compression
        {
            get
            {
                double compression;
                return double.TryParse(ComressionValue, NumberStyles.Float, CultureInfo.InvariantCulture, out compression) ? compression : (double?)null;
            }
        }

        public string ErrorDescription
        {
            get
            {
                XElement error = Element("error");
                return (error == null || error.Attribute("description") == null) ? string.Empty : error.Attribute("description").Value;
            }
        }

        public string ErrorDetails
        {
            get { return Value("error"); }
        }

        public IEnumerable<XElement> EventInfos
        {
            get { return Root == null ? Enumerable.Empty<XElement>() : Root.Elements().Where(e => e.Name.LocalName == "eventInfo"); }
        }

        protected XElement Root
        {
            get { return m_resultXml == null ? null : m_resultXml.Root; }
        }

        protected XElement Element(string localName)
        {
            return Root == null ? null : Root.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        protected string Value(string localName)
        {
            XElement element = Element(localName);
            return element == null ? string.Empty : element.Value;
        }

        protected double Size(string localName)
        {
            XElement element = Element(localName);
            double size;
            if (element != null && element.Attribute("size") != null
                && double.TryParse(element.Attribute("size").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                return size;
            return 0;
        }
    }
}
