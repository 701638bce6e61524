/*
 * Holds one publishing job's source, destination, destination type, time limit, requested outputs
 * and other elements, and converts between them and job-description XML. The XDocument constructor
 * matches the root's children by local name only, so a document in any namespace is read. The XML
 * property always writes the known elements in JobNamespace, followed by the other elements under
 * their own names. Only Source and Destination are data members, so DataContract serialization
 * carries just those two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace pellenix.publisher.system
{
    /// <summary>
    /// Kind of the publishing destination.
    /// </summary>
    public enum PublishingType { file }

    /// <summary>
    /// Description of one publishing job: source, destination, time limit, requested outputs and
    /// any further elements, kept as the job-description XML the queue stores and the publishing
    /// core reads.
    /// </summary>
    [DataContract(Namespace = "")]
    public class PublishingJob
    {
        public static readonly XNamespace JobNamespace = "http://www.pubcore-vendor.example/namespaces/pubcore";

        protected string m_sourcePath = string.Empty;
        protected string m_destPath = string.Empty;
        protected PublishingType m_destType = PublishingType.file;
        protected TimeSpan m_timeLimit = TimeSpan.Zero;
        protected List<string> m_outputsXMLs = new List<string>();
        /// <summary>
        /// Elements other than the four known ones, kept in the order they were met; XML writes
        /// them after the known ones, so their original position among those is not kept.
        /// </summary>
        protected List<XElement> m_extraElements = new List<XElement>();

        public PublishingJob()
        {
        }

        public PublishingJob(XDocument jobDescXml)
        {
            XElement root = jobDescXml.Root;
            // Only direct children of the root are read; a repeated source, destination or
            // timeLimit overwrites the earlier one, while repeated outputs elements add up.
            foreach (XElement element in root.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "source":
                        m_sourcePath = element.Value;
                        break;
                    case "destination":
                        m_destPath = element.Value;
                        PublishingType type;
                        // A missing type attribute, or one that does not parse, keeps the default,
                        // file.
                        if (element.Attribute("type") != null && Enum.TryParse(element.Attribute("type").Value, out type))
                            m_destType = type;
                        break;
                    case "timeLimit":
                        double seconds;
                        // The invariant culture is used, so "1.5" gives 1.5 seconds, while "1,5"
                        // fails and leaves the limit at zero; a value outside TimeSpan's range
                        // makes FromSeconds throw.
                        if (double.TryParse(element.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                            m_timeLimit = TimeSpan.FromSeconds(seconds);
                        break;
                    case "outputs":
                        foreach (XElement output in element.Elements())
                            m_outputsXMLs.Add(output.ToString());
                        break;
                    default:
                        m_extraElements.Add(new XElement(element));
                        break;
                }
            }
        }

        [DataMember]
        public string Source
        {
            get { return m_sourcePath; }
            set { m_sourcePath = value; }
        }

        [DataMember]
        public string Destination
        {
            get { return m_destPath; }
            set { m_destPath = value; }
        }

        public PublishingType DestinationType
        {
            get { return m_destType; }
        }

        /// <summary>
        /// Time the publishing may take; zero means no limit is set.
        /// </summary>
        public TimeSpan TimeLimit
        {
            get { return m_timeLimit; }
            set { m_timeLimit = value; }
        }

        /// <summary>
        /// Adds an element (a property, an option) to the job description.
        /// </summary>
        public void Add(XElement element)
        {
            // The element is stored without a copy, so changes made to it after this call show up
            // in later reads of XML.
            m_extraElements.Add(element);
        }

        public XDocument XML
        {
            get
            {
                XElement root = new XElement(JobNamespace + "job",
                    new XElement(JobNamespace + "source", m_sourcePath),
                    new XElement(JobNamespace + "destination", new XAttribute("type", m_destType.ToString()), m_destPath));
                // A zero or negative limit is left out; 90 seconds is written as "90".
                if (m_timeLimit > TimeSpan.Zero)
                    root.Add(new XElement(JobNamespace + "timeLimit", m_timeLimit.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                if (m_outputsXMLs.Count > 0)
                    root.Add(new XElement(JobNamespace + "outputs", m_outputsXMLs.Select(x => XElement.Parse(x))));
                foreach (XElement element in m_extraElements)
                    root.Add(new XElement(element));
                // Each read builds a new document, so edits to the returned document do not change
                // the job.
                return new XDocument(root);
            }
        }
    }
}
