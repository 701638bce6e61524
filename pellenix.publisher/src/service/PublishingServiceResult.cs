using System.Xml.Linq;
using pellenix.publisher.system;

namespace pellenix.publisher.service
{
    /// <summary>
    /// Pairs a publishing result with the queue ID of the job that produced it.
    /// </summary>
    public class PublishingServiceResult : PublishingResult
    {
        public long ID
        {
            get { return m_queueId; }
            set { m_queueId = value; }
        }

        protected long m_queueId = -1; // ID of the job, assigned upon its addition to the queue

        public PublishingServiceResult(long jobId, XDocument resXml)
            : base(resXml)
        {
            m_queueId = jobId;
        }
    }
}
