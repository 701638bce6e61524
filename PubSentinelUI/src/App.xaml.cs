/*
 * Holds application-wide settings read once in the constructor from the config file. These are the
 * "publisher_queue" connection string and three polling intervals in milliseconds. It also holds a
 * current SentinelJobUI slot that other code can set and read. The intervals start at defaults of
 * 2000, 2000 and 5000, and a default is replaced only by a setting that exists and parses as an
 * integer. If the connection string is absent, the user sees an error box, Shutdown is requested
 * and QueueConnectionString stays empty.
 */
using System;
using PubSentinelUI.Helpers;
using System.Configuration;
using System.Windows;

namespace PubSentinelUI
{
    public partial class App : Application
    {
        /// <summary>
        /// Nothing here assigns it, so it stays null until other code sets CurrentSentinelJob.
        /// </summary>
        SentinelJobUI m_currentSentinelJob;
        public SentinelJobUI CurrentSentinelJob
        {
            get { return m_currentSentinelJob; }
            set { m_currentSentinelJob = value; }
        }

        string m_queueConnection = String.Empty;
        public string QueueConnectionString
        {
            get { return m_queueConnection; }
        }

        /// <summary>
        /// These defaults in milliseconds stay in effect when the matching app setting is missing
        /// or does not parse as an integer.
        /// </summary>
        int m_queueInterval = 2000;
        int m_resultInterval = 2000;
        int m_sentinelInterval = 5000;

        public int SentinelInterval
        {
            get { return m_sentinelInterval; }
        }

        public int ResultInterval
        {
            get { return m_resultInterval; }
        }

        public int QueueInterval
        {
            get { return m_queueInterval; }
        }

        public App()
        {
            // The connection string is checked first, and the interval settings are read only when
            // it exists.
            if (ConfigurationManager.ConnectionStrings["publisher_queue"] == null)
            {
                MessageBox.Show("The \"publisher_queue\" connection string is not available in the config file.\n" +
                    "The application cannot cannot continue.", "Error retrieving connection string.", MessageBoxButton.OK, MessageBoxImage.Error);
                // Shutdown does not end the constructor early; the constructor still returns
                // normally, the intervals keep their defaults and the connection string stays
                // empty.
                this.Shutdown();
            }
            else
            {
                m_queueConnection = ConfigurationManager.ConnectionStrings["publisher_queue"].ConnectionString;

                // One variable is reused for all three parses. Any value TryParse accepts, zero
                // and negatives included, replaces the default unchanged; for example, "abc" for
                // QueueUpdateMilliseconds leaves 2000.
                int val;
                // Get the queue list ammount of time between queries
                if (ConfigurationManager.AppSettings["QueueUpdateMilliseconds"] != null &&
                    Int32.TryParse(ConfigurationManager.AppSettings["QueueUpdateMilliseconds"], out val))
                {
                    m_queueInterval = val;
                }
                // Get the result list ammount of time between queries
                if (ConfigurationManager.AppSettings["ResultUpdateMilliseconds"] != null &&
                    Int32.TryParse(ConfigurationManager.AppSettings["ResultUpdateMilliseconds"], out val))
                {
                    m_resultInterval = val;
                }
                // Get the service manager ammount of time between queries
                if (ConfigurationManager.AppSettings["SentinelUpdateMilliseconds"] != null &&
                    Int32.TryParse(ConfigurationManager.AppSettings["SentinelUpdateMilliseconds"], out val))
                {
                    m_sentinelInterval = val;
                }
            }
        }
    }
}
