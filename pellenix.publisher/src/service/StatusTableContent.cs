/*
 * Holds service status figures as display strings, each "Unknown" until set; the field names
 * follow keys such as "stConcurrentProcess" that QueueManager.GetStatusTable puts in its
 * dictionary.
 */
using System.Runtime.Serialization.Json;


namespace pellenix.publisher.service
{
	public class StatusTableContent
	{
        public string stStartTime = "Unknown";
        public string stDuration = "Unknown";
        public string stAverageConversion = "Unknown";
        public string stConcurrentProcess = "Unknown";
        public string stTotalFiles = "Unknown";
        public string stFilesInQueue = "Unknown";
        public string stFilesInProgress = "Unknown";
        public string stFilesComplete = "Unknown";
        public string stSucessResult = "Unknown";
		public string stFailResult = "Unknown";

	}
}
