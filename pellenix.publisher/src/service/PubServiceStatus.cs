/*
 * Snapshots the publishing service's health and throughput for a data contract. The QueueManager
 * constructor copies raw figures from the queue manager into protected fields. The [DataMember]
 * getters turn those figures into display strings (sizes, durations, percentages, state labels)
 * each time they are read. Unknown returns a fresh instance with zeroed figures that reports
 * "Connection Error". DateTime.MaxValue in m_runningSince marks an unknown start time.
 */
using System;
using System.Runtime.Serialization;


namespace pellenix.publisher.service
{
	[DataContract]
	public class PubServiceStatus
	{
		protected bool m_running;
		protected DateTime m_runningSince = DateTime.MaxValue;

		/// <summary>
		/// Stays 1 only on the protected-constructor path; the QueueManager constructor passes this
		/// field as an out argument, which overwrites it on any normal return.
		/// </summary>
		protected int m_concurrentPublishing = 1;
		protected long m_publishCount;
		protected long m_publishSuccessCount;
		protected double m_publishAverageTime;
		protected float m_publishAverageCompression;
		protected float m_avgNativeFilesSize;
		protected float m_avg3DFilesSize;

		[DataMember]
		public bool IsValid
		{
			get;
			protected set;
		}

		[DataMember]
		public int ConcurrentPublishing
		{
			get { return m_concurrentPublishing; }
		}

		[DataMember]
		public long PublishingCount
		{
			get { return m_publishCount; }
		}

		[DataMember]
		public string AveragePublishingTime
		{
			get { return FormatTimeSpan((int)m_publishAverageTime); }
		}

		[DataMember]
		public string AverageNativeFilesSize
		{
			// The stored average is multiplied by 1024 before being formatted as bytes, so it is
			// taken to be in KB.
			get { return FormatFileSize((int)(m_avgNativeFilesSize * 1024)); }
		}

		[DataMember]
		public string Average3DFilesSize
		{
			get { return string.Format(FormatFileSize((int)(m_avg3DFilesSize * 1024))); }
		}

		[DataMember]
		public string SuccessRate
		{
            // Truncated percentage: 45 successes out of 60 gives 0.75 * 100 = 75, shown as "45
            // (75%)"; with no jobs the second slot prints m_publishCount, which is 0 there.
            get { return string.Format("{0} ({1}%)", m_publishSuccessCount, (m_publishCount != 0) ? (int)(((double)m_publishSuccessCount / m_publishCount) * 100) : m_publishCount); }
		}

		[DataMember]
		public string AverageCompressionRate
		{
			// NaN becomes 0, and the int cast drops the fraction before {0:0.##} is applied, so
			// 42.7 prints as "42%".
			get { return string.Format("{0:0.##}%", float.IsNaN(m_publishAverageCompression) ? 0 : (int)m_publishAverageCompression); }
		}

		[DataMember]
		public bool IsAlive
		{
			get { return m_running; }
		}

		[DataMember]
		public string RunningState
		{
			get
			{
				// With no start time read, the state is "Connection Error" whatever m_running
				// holds.
				if (IsValid)
					return m_running ? "Alive" : "Not Available";
				else
					return "Connection Error";
			}
		}

		[DataMember]
		public string Since
		{
			get
			{
                string since = string.Format("{0} {1}", m_runningSince.ToLongDateString(), m_runningSince.ToLongTimeString());
				return m_runningSince != DateTime.MaxValue ? since : string.Format("Not Available");
			}
		}

		[DataMember]
		public DateTime? RunningSince
		{
			get { return m_runningSince; }
		}

		public static PubServiceStatus Unknown
		{
			get { return new PubServiceStatus(); }
		}

		protected PubServiceStatus()
		{
			IsValid = false;

			m_running = false;

			m_runningSince = DateTime.MaxValue;
			m_publishSuccessCount = 0;
			m_publishAverageTime = 0;

			m_avgNativeFilesSize = 0;
			m_avg3DFilesSize = 0;
			m_publishAverageCompression = 0;
		}

		public PubServiceStatus(QueueManager qManager)
		{
			m_running = qManager.PubServiceAlive;

			var since = qManager.RunningSince;
			IsValid = since.HasValue;
			m_runningSince = since.HasValue ? since.Value : DateTime.MaxValue;

			qManager.GetCountConcurrentPublishingProcess(out m_concurrentPublishing);
            m_publishCount = qManager.TotalFiles;
            // Clamped to 0 so that SuccessRate never prints or divides by -1.
            if (m_publishCount == -1)
                m_publishCount = 0;
			m_publishSuccessCount = qManager.PublishedSuccessCount;

			var avgTime = qManager.PublishedAverageTime;
			// PublishedAverageTime already turns null into a zero TimeSpan, so the 0 branch here
			// is only a fallback.
			m_publishAverageTime = avgTime.HasValue ? avgTime.Value.TotalSeconds : 0;

			m_avgNativeFilesSize = qManager.AvgNativeFileSize;
			m_avg3DFilesSize = qManager.Avg3DFileSize;

			m_publishAverageCompression = qManager.AvgCompressionRatio;
		}

		// Calculate a KB/MB/GB file size from bytes
		private String FormatFileSize(Int64 bytes)
		{
			var suffix = new string[] { "GB", "MB", "KB", "Bytes" };

			// Starts at 1024^3 and divides by 1024 per suffix, picking the first unit the size
			// strictly exceeds: 1536 bytes fails GB and MB, passes 1024, and prints 1536/1024 as
			// "1.5 KB"; anything not above 1 falls through to "0 Bytes".
			long max = (long)Math.Pow(1024, suffix.Length - 1);
			foreach (string str in suffix)
			{
				if (bytes > max)
					return string.Format("{0:##.##} {1}", decimal.Divide(bytes, max), str);

				max /= 1024;
			}
			return "0 Bytes";
		}

		private string FormatTimeSpan(int value)
		{
			var span = TimeSpan.FromSeconds(value);
			// Strict comparisons pick the largest unit: 3725 seconds is about 1.03 hours, giving
			// "1 hr. 2 min. 5 sec.", and 90 seconds gives "1 min. 30 sec.".
			if (span.TotalHours > 1)
				return string.Format("{0} hr. {1} min. {2} sec.", (int)span.TotalHours, span.Minutes, span.Seconds);

			if (span.TotalMinutes > 1)
				return string.Format("{0} min. {1} sec.", (int)span.TotalMinutes, span.Seconds);

			return string.Format("{0} sec.", span.Seconds);
		}
	}
}
