using System.Xml.Linq;
using pellenix.publisher.service;

namespace pellenix.publisher.sentinel.system
{
    /// <summary>
    /// A publishing request built by a sentinel job for one source file, with the id of the file's
    /// row in [SentinelElements].
    /// </summary>
    public class SentinelPubJobRequest : PublishingJobRequest
    {
        public long PublishingElementId { get; set; }

        public SentinelPubJobRequest(long publishingElementId)
        {
            PublishingElementId = publishingElementId;
        }
    }
}
