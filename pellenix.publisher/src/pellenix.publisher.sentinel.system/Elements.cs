using System;

namespace pellenix.publisher.sentinel.system
{
    /// <summary>
    /// A row of [SentinelElements]: one watched file of a sentinel job as last seen (times in local ticks).
    /// </summary>
    public class Elements
    {
        public long ID;
        public long SENTINELJOB_ID;
        public string SOURCE_FILE_NAME;
        public long SOURCE_FILE_SIZE;
        public long SOURCE_CREATETIME;
        public long SOURCE_MODIFIED;
        public int ELEMENT_STATUS;
    }

    /// <summary>
    /// A row of [SentinelResults] with its element: one publishing request of a sentinel job.
    /// </summary>
    public class PublishedResult
    {
        public long PUBLISHEDRESULT_ID;
        public long QUEUE_ID;
        public long SENTINELJOB_ID;
        public short REQUEST_STATUS;
        public DateTime? SUBMIT_TIME;
        public DateTime? PUBLISH_START_TIME;
        public DateTime? PUBLISH_END_TIME;
        public string RESULT_XML;
        public Elements Elements;
    }

    /// <summary>
    /// State of the sentinel service and its totals, read by SentinelDBManager.Status.
    /// </summary>
    public class SentinelServiceStatus
    {
        public bool IsAlive { get; set; }
        public DateTime? RunningSince { get; set; }
        public long PublishedCount { get; set; }
        public long PublishedSuccessCount { get; set; }
        public long SentinelCount { get; set; }
        public string PublishedAverageTime { get; set; }
        public double AvgCompressionRatio { get; set; }
    }
}
