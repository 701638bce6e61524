/*
 * Builds a list item for one queued publishing request, showing its id, name, source as a tooltip,
 * and a colour strip for the sentinel job it belongs to. Colours are cached per job id in a
 * dictionary shared by all instances, so requests from the same job share one brush computed once.
 * Kill and move-to-top clicks are re-raised as events with the widget as sender, letting the owner
 * read RequestID to act on the right request.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using pellenix.system;
using pellenix.publisher.system;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.service;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;

namespace PubSentinelUI
{
    public partial class PublishingRequestWidget
    {
        /// <summary>
        /// Static, so the cache is shared across every widget and lives for the whole process.
        /// </summary>
        protected static Dictionary<long, System.Windows.Media.SolidColorBrush> m_sentinelJobsColors = new Dictionary<long, System.Windows.Media.SolidColorBrush>();
        public event MouseButtonEventHandler KillRequest;
        public event MouseButtonEventHandler MoveToTopRequest;

        public PublishingRequestWidget(PublishingJobRequest jobRequest, bool inPublishing = false)
        {
            InitializeComponent();

            m_requestID = jobRequest.ID;
            m_idLabel.Text = string.Format("{0}", jobRequest.ID);
            m_nameLabel.Text = jobRequest.Name;
            // The request must be a PublishingJob at run time, or the cast throws before any
            // colour is set.
            m_toolTip.Text = ((PublishingJob)jobRequest).Source;
            // A request already in publishing gets a red name and no move-to-top button, as it can
            // no longer be reordered.
            if (inPublishing)
            {
                m_nameLabel.Foreground = System.Windows.Media.Brushes.Red;
                m_upBtn.Visibility = Visibility.Hidden;
            }

            // Requests with a negative ExternalID keep the default strip background and never add
            // to the colour cache.
            if (jobRequest.ExternalID < 0)
                return;

            if (!m_sentinelJobsColors.ContainsKey(jobRequest.ExternalID))
                m_sentinelJobsColors.Add(jobRequest.ExternalID, SentinelJob.computeColor(jobRequest.ExternalID));
            m_sentinelColor.Background = m_sentinelJobsColors[jobRequest.ExternalID];
        }

        public bool ShowDetails
        {
            get
            {
                return this.m_details.Visibility == Visibility.Visible;
            }
            set
            {
                // Collapsed rather than Hidden, so hidden details take no space in the list.
                this.m_details.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        protected long m_requestID = -1L;

        public string SentinelJobName
        {
            get
            {
                return m_sentinelNameLabel.Text;
            }
            set
            {
                // The value is trimmed, so a null value throws here.
                m_sentinelNameLabel.Text = value.Trim();
            }
        }

        public string SentinelSize
        {
            get
            {
                return m_sentinelSizeLabel.Text;
            }
            set
            {
                m_sentinelSizeLabel.Text = value.Trim();
            }
        }

        public long RequestID
        {
            get
            {
                return m_requestID;
            }
        }

        private void Kill_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The widget, not the clicked element, is passed as sender.
            if (KillRequest != null)
                KillRequest(this, e);
        }

        private void MoveToTop_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (MoveToTopRequest != null)
                MoveToTopRequest(this, e);
        }

        internal void SetPublishingStartTime(DateTime startTime)
        {
            m_publishingTime.Text = ApplicationInfo.ToLongRelativeTimeString(startTime, true);
            m_publihsingTimeLabel.Visibility = Visibility.Visible;
            m_publishingTime.Visibility = Visibility.Visible;
        }

        internal void SetSentinelSize(long p)
        {
            // Picks the largest unit the size strictly exceeds: exactly 1073741824 bytes is not
            // above one GB and shows as "1024 MB", while 512 bytes shows as ".5 KB" because the
            // "#.##" format drops the leading zero.
            double GBSize = 1024 * 1024 * 1024;
            double MBSize = 1024 * 1024;
            double KBSize = 1024;
            if (p > GBSize) {
                m_sentinelSizeLabel.Text = string.Format("{0:#.##} GB", p / GBSize);
            }
            else if (p > MBSize) {
                m_sentinelSizeLabel.Text = string.Format("{0:#.##} MB", p / MBSize);
            }
            else {
                m_sentinelSizeLabel.Text = string.Format("{0:#.##} KB", p / KBSize);
            }
        }

    }
}
