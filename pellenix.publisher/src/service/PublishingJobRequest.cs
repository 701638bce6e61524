using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.IO;
using pellenix.publisher.system;

namespace pellenix.publisher.service
{
    [DataContract(Namespace = "")]
    public class PublishingJobRequest : PublishingJob, IEquatable<PublishingJobRequest>
    {
        /// <summary>
        /// Every property element added by AddProperty is qualified with this namespace.
        /// </summary>
        protected XNamespace m_pc = "http://www.pubcore-vendor.example/namespaces/pubcore";

        /// <summary>
        /// -1 means the job has not been queued yet.
        /// </summary>
        protected long m_queueId = -1; // ID of the job, assigned upon its addition to the queue

        [DataMember]
        public string Name // Name of the job - required by the clients to display it in the queue
        {
            get
            {
                return Path.GetFileName(m_sourcePath);
            }
            set
            {
            }
        }

        [DataMember]
        public long ID
        {
            get { return m_queueId; }
            set { m_queueId = value; }
        }

        protected long m_externalId = -1; // External ID, if the job is added with such (deprecated)

        /// <summary>
        /// Jobs start at priority 1, the same value QueueManager.AddJob passes to the queue.
        /// </summary>
        protected int m_priority = 1;

        [DataMember]
        public int Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }

        // Time when the publishing task was started
        protected DateTime m_publishStartTime = DateTime.MaxValue;
        public DateTime PublishingStartTime
        {
            get
            {
                return m_publishStartTime;
            }
        }
        public long ExternalID
        {
            get { return m_externalId; }
            set { m_externalId = value; }
        }

        public PublishingJobRequest()
        {
            m_queueId = -1;
            m_externalId = -1;
        }

        // Constructor for initialization from an XML description
        public PublishingJobRequest(XDocument jobDescXml)
            : base(jobDescXml)
        {
            m_queueId = -1;
            m_externalId = -1;
        }

        public PublishingJobRequest(long jobId, long externalId, XDocument jobDescXml)
            : base(jobDescXml)
        {
            m_queueId = jobId;
            m_externalId = externalId;
        }

        public PublishingJobRequest(long jobId, long externalId, XDocument jobDescXml, DateTime publishStartTime)
            : base(jobDescXml)
        {
            m_queueId = jobId;
            m_externalId = externalId;
            m_publishStartTime = publishStartTime;
        }

        // Builder-like methods for the job description construction
        public void SetSource(string sourcePath)
        {
            m_sourcePath = sourcePath;
            if (String.IsNullOrEmpty(m_destPath))
            {   // set the default destination path
                // For example, "C:\models\part.dwg" gets the default output
                // "C:\models\part.dwg.3D".
                m_destPath = m_sourcePath + ".3D";
                m_destType = PublishingType.file;
            }
        }

        // [in] destinationPath - describes a path for the output file or folder
        public void SetDestination(string destinationPath)
        {
            m_destPath = destinationPath;
            m_destType = PublishingType.file;
        }

        public void AddProperty(string name, string value)
        {
            XElement propXml = new XElement(m_pc + "property",
                new XAttribute("name", name),
                value);
            Add(propXml);
        }

        // Ask for the image background generation. An image in PNG format at the same path as 3D will be produced
        public bool AddOutputImage(int width, int height)
        {
            // we have only one method for XML production: a publishing process
            // so we have to describe everything to construct the necessary XML
            string outImagePath = m_destPath + ".png";
            XElement outImage = new XElement(m_pc + "image",
                new XAttribute("width", width),
                new XAttribute("height", height),
                new XAttribute("format", "image/png"),
                outImagePath);

            // add this description into a job description
            m_outputsXMLs.Add(outImage.ToString());
            return true;
        }

        // Method for client-side construction of an outputs XML
        public bool AddOutput(XElement outputElement)
        {
            // A null element is ignored and reported by returning false.
            if (outputElement != null)
            {
                m_outputsXMLs.Add(outputElement.ToString());
                return true;
            }
            return false;
        }
        #region IEquatable<PublishingJobRequest> Members

        /// <summary>
        /// Two requests are equal when their queue IDs match, so all unqueued requests (ID -1)
        /// compare equal. GetHashCode is not overridden to match.
        /// </summary>
        public bool Equals(PublishingJobRequest other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            if (object.ReferenceEquals(this, other))
                return true;

            return ID == other.ID;
        }
  
        #endregion
    }
}
