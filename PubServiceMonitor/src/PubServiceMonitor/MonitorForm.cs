using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using pellenix.publisher.service;
using PubServiceMonitor.Properties;
using PubServiceMonitor.source.dialogs;

namespace PubServiceMonitor
{
    /// <summary>
    /// Main window: the publisher service status read through QueueManager, refreshed by a timer,
    /// and the Settings and Importers dialogs.
    /// </summary>
    public class MonitorForm : Form
    {
        /// <summary>The Importer Properties application started from the Settings dialog.</summary>
        public Process m_importerPropProcess;

        private readonly QueueManager m_qmanager;
        private Timer m_refreshTimer;
        private TableLayoutPanel statusTable;
        private Label stateValue;
        private Label sinceValue;
        private Label concurrentValue;
        private Label totalValue;
        private Label successValue;
        private Label queueValue;
        private Label inProgressValue;
        private Label averageTimeValue;
        private Label compressionValue;
        private Button btnSettings;
        private Button btnImporters;

        /// <summary>
        /// The status is read once before the timer starts, so the window does not show "Unknown"
        /// for the first 5000 ms interval.
        /// </summary>
        public MonitorForm(QueueManager qmanager)
        {
            m_qmanager = qmanager;
            InitializeComponent();
            RefreshStatus();
            m_refreshTimer.Start();
        }

        /// <summary>
        /// Reads the status once; a failed read shows the unknown status ("Connection Error").
        /// </summary>
        public void RefreshStatus()
        {
            PubServiceStatus status;
            // -1 marks a count that was not read; the labels show it as "Unknown".
            long inQueue = -1, inProgress = -1;
            try
            {
                // Any failure among the three reads shows the unknown status, yet a count read
                // before the failure is still shown.
                status = m_qmanager.Status;
                inQueue = m_qmanager.FilesInQueue;
                inProgress = m_qmanager.FilesInProgress;
            }
            catch (Exception)
            {
                status = PubServiceStatus.Unknown;
            }

            stateValue.Text = status.RunningState;
            stateValue.ForeColor = status.IsAlive ? Color.DarkGreen : Color.DarkRed;
            sinceValue.Text = status.Since;
            concurrentValue.Text = status.ConcurrentPublishing.ToString();
            totalValue.Text = status.PublishingCount.ToString();
            successValue.Text = status.SuccessRate;
            queueValue.Text = inQueue < 0 ? "Unknown" : inQueue.ToString();
            inProgressValue.Text = inProgress < 0 ? "Unknown" : inProgress.ToString();
            averageTimeValue.Text = status.AveragePublishingTime;
            compressionValue.Text = status.AverageCompressionRate;
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // A Windows Forms timer raises Tick on the UI thread, so the labels can be set
            // directly; the window waits while the status is read.
            RefreshStatus();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (var settings = new SettingsForm(m_qmanager, this))
            {
                settings.ShowDialog(this);
            }
            // The status is read again once the dialog closes, so changes made there show without
            // waiting for the timer.
            RefreshStatus();
        }

        private void btnImporters_Click(object sender, EventArgs e)
        {
            using (var importers = new DownloadInstallForm(m_qmanager))
            {
                importers.ShowDialog(this);
            }
        }

        /// <summary>
        /// Each call adds a caption and a value label; with two columns they fill one row, so the
        /// call order is the row order.
        /// </summary>
        private Label AddRow(string caption, string name)
        {
            var value = new Label { Name = name, AutoSize = true, Text = "Unknown", Anchor = AnchorStyles.Left };
            statusTable.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            statusTable.Controls.Add(value);
            return value;
        }

        private void InitializeComponent()
        {
            m_refreshTimer = new Timer { Interval = 5000 };
            m_refreshTimer.Tick += new EventHandler(refreshTimer_Tick);

            statusTable = new TableLayoutPanel
            {
                ColumnCount = 2,
                Location = new Point(12, 12),
                Size = new Size(400, 10),
                AutoSize = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
            };
            statusTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            statusTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            stateValue = AddRow("Publisher Service", "stateValue");
            sinceValue = AddRow("Running Since", "sinceValue");
            concurrentValue = AddRow("Concurrent Processes", "concurrentValue");
            totalValue = AddRow("Total Files", "totalValue");
            successValue = AddRow("Published Successfully", "successValue");
            queueValue = AddRow("Files in Queue", "queueValue");
            inProgressValue = AddRow("Files in Progress", "inProgressValue");
            averageTimeValue = AddRow("Average Publishing Time", "averageTimeValue");
            compressionValue = AddRow("Average Compression", "compressionValue");

            btnSettings = new Button { Name = "btnSettings", Text = "Settings...", Location = new Point(236, 152), Size = new Size(85, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnSettings.Click += new EventHandler(btnSettings_Click);
            btnImporters = new Button { Name = "btnImporters", Text = "Importers...", Location = new Point(327, 152), Size = new Size(85, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnImporters.Click += new EventHandler(btnImporters_Click);

            ClientSize = new Size(424, 190);
            Controls.Add(statusTable);
            Controls.Add(btnSettings);
            Controls.Add(btnImporters);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "MonitorForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.CENTRO_Service_Monitor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops its ticks once the form is gone.
                m_refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
