/*
 * Shows the importers that can be newly installed or updated, then downloads and installs the
 * checked ones. When the form is shown, a thread-pool task loads the remote and local importer
 * lists, and a continuation on the UI scheduler fills the grid with rows whose Tag holds the
 * remote descriptor. Install collects the checked rows, freezes them as a marker and starts a
 * background thread. That thread reports per-row progress back through Invoke, then reloads the
 * whole list. Row cell 0 is the check box and cell 5 the progress cell, matching the column order
 * set in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using System.IO;
using System.Configuration;
using PubServiceMonitor.source;
using Sample;

using pellenix.import;
using pellenix.publisher.core;
using pellenix.publisher.service;
using pellenix.system;
using System.Threading.Tasks;

namespace PubServiceMonitor.source.dialogs
{
    public partial class DownloadInstallForm : Form
    {
        /// <summary>
        /// Signature used to marshal progress from the download thread to the UI thread: the grid
        /// row index, the status-label text, and a progress value written into the row's progress
        /// cell.
        /// </summary>
        public delegate void UpdateInstallProgressDelegate(int index, string message, int progress);

        /// <summary>
        /// One balloon tooltip is shared by the whole grid; its text is replaced whenever the mouse
        /// enters a different row.
        /// </summary>
        ToolTip m_descriptionToolTip = new ToolTip();
        /// <summary>
        /// Row whose description the tooltip currently shows; -1 means none yet, so the first row
        /// entered always sets the text.
        /// </summary>
        int m_enteredRow = -1;
        /// <summary>
        /// Download thread, read by the check-box handler so the Install button stays disabled
        /// while the thread is alive.
        /// </summary>
        private Thread m_downloadThreadHandle;
        /// <summary>
        /// Written on the UI thread in BtnDownload_Click before the download thread starts, and
        /// read only by that thread in DownloadEngine.
        /// </summary>
        List<ImporterDescriptor> m_importersForInstall;
        protected UpdateInstallProgressDelegate m_updateUIDelegate;
        /// <summary>
        /// Scheduler for the current synchronization context. It is captured in the constructor, so
        /// the form must be created on the UI thread for UpdateList's continuation to touch
        /// controls.
        /// </summary>
        private TaskScheduler m_UIScheduler;
        private QueueManager m_qmanager;
        private LogWriter m_log;

        public DownloadInstallForm(QueueManager qmanager)
        {
            m_descriptionToolTip.IsBalloon = true;
            m_descriptionToolTip.UseAnimation = true;
            m_descriptionToolTip.AutoPopDelay = 5000;
            m_descriptionToolTip.InitialDelay = 1000;
            m_descriptionToolTip.ReshowDelay = 500;

            m_log = new LogWriter();
            // The log is cleared and a new block is opened here; the finalizer closes that block.
            m_log.DeleteLog(); // Delete from previous session IF need
            m_log.StartBlock();
            m_qmanager = qmanager;
            m_updateUIDelegate = UpdateInstallProgress;
            m_UIScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            InitializeComponent();
        }

        ~DownloadInstallForm()
        {
            m_log.EndBlock();
        }

        /// <summary>
        /// Must run on the UI thread, so the download thread reaches it only through Invoke. Column
        /// 5 is the progress cell of the row at index.
        /// </summary>
        public void UpdateInstallProgress(int index, string message, int progress)
        {
            dataGridView.Rows[index].Cells[5].Value = progress;
            stCommonLabel.Text = message;
        }

        /// <summary>
        /// Clears the grid and rebuilds it from fresh lists. It runs when the form is shown and
        /// again after every install batch, so the frozen rows from the last batch are discarded.
        /// </summary>
        private void UpdateList()
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            UpdateButtonState(false);
            // Buttons are disabled and the old rows removed before the background fetch begins, so
            // nothing can be checked while the list is being reloaded.
            dataGridView.Rows.Clear();
            stCommonLabel.Text = String.Format("Checking importer updates, please wait ...");

            CancellationToken token = new CancellationTokenSource().Token;
            // The network and file work runs on the thread pool. Its result is packed into an
            // anonymous object because GetImporterLists returns through out parameters.
            Task.Factory.StartNew(() =>
            {
                token.ThrowIfCancellationRequested();
                string errorMsg;
                XDocument localList, webList;
                var res = GetImporterLists(out localList, out webList, out errorMsg);
                return new { RetCode = res, ErrorMsg = errorMsg, LocalList = localList, WebList = webList };
            }, token).ContinueWith((t) =>
            {
                token.ThrowIfCancellationRequested();

                // UpdateGrid returning false means nothing can be offered (no remote importers, an
                // exception, or no rows added), so the dialog closes with Cancel. A true result
                // with a non-empty message carries only the per-importer build warnings and keeps
                // the dialog open.
                if (t.Status == TaskStatus.RanToCompletion && t.Result.RetCode)
                {
                    string errorMsg;
                    if (!UpdateGrid(t.Result.LocalList, t.Result.WebList, out errorMsg))
                    {
                        m_log.Add(errorMsg);
                        MessageBox.Show(errorMsg, "Check for Updates...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    else if (!String.IsNullOrEmpty(errorMsg))
                    {
                        m_log.Add(errorMsg);
                        MessageBox.Show(errorMsg, "Check for Updates...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    m_log.Add(t.Result.ErrorMsg);
                    MessageBox.Show(t.Result.ErrorMsg, "Check for Updates...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                Cursor.Current = currentCursor;
                stCommonLabel.Text = String.Format("Select Importers from list, and click on the Install button");
                // Buttons come back only when at least one row was added.
                UpdateButtonState(dataGridView.RowCount > 0);
            }, token, TaskContinuationOptions.None, m_UIScheduler);
        }

        /// <summary>
        /// Adds a row for each remote importer that is missing locally ("New") or whose build is
        /// higher than the installed one ("Update"). Both lists are keyed the same way, so matching
        /// is done by dictionary key.
        /// </summary>
        private Boolean UpdateGrid(XDocument localList, XDocument webList, out string errorMsg)
        {
            errorMsg = null;

            // Manager is built only to read ImportersInfo from each list; the null arguments give
            // it nothing else to do here.
            Manager localManager = new Manager(localList, null, null, null);
            Manager webManager = new Manager(webList, null, null, null);

            // There are no updates available in repository
            if (webManager.ImportersInfo.Count == 0)
            {
                errorMsg = "There are no updates available at this time";
                return false;
            }

            try
            {
                foreach (var webImporter in webManager.ImportersInfo)
                {
                    ImporterDescriptor webDescriptor = webImporter.Value;

                    // Importer is already installed - check it's version
                    if (localManager.ImportersInfo.ContainsKey(webImporter.Key))
                    {
                        ImporterDescriptor installedDescriptor = localManager.ImportersInfo[webImporter.Key];

                        // Builds are compared as en-US decimal numbers, not as version strings.
                        // For example "1.10" parses to 1.1, which is lower than "1.9" parsed as
                        // 1.9, so that importer is not offered as an update.
                        NumberStyles styles = NumberStyles.Number;
                        CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");

                        Double webDescriptorBuild, installedDescriptorBuild;
                        if (!Double.TryParse(webDescriptor.Build, styles, culture, out webDescriptorBuild))
                        {
                            // A build that cannot be parsed skips only that importer. The warning
                            // is appended, so several bad entries give one message with one line
                            // each.
                            errorMsg += String.Format("Build number [{0}] of available importer {1} is invalid.{2}",
                                webDescriptor.Build, webDescriptor.DisplayName, Environment.NewLine);
                            continue;
                        }

                        if (!Double.TryParse(installedDescriptor.Build, styles, culture, out installedDescriptorBuild))
                        {
                            errorMsg += String.Format("Build number [{0}] of installed importer {1} is invalid.{2}",
                            installedDescriptor.Build, installedDescriptor.DisplayName, Environment.NewLine);
                            continue;
                        }

                        // Equal or lower remote builds add no row, so up-to-date importers never
                        // appear.
                        if (webDescriptorBuild > installedDescriptorBuild)
                        {
                            DataGridViewCheckBoxCell cellCheck = new DataGridViewCheckBoxCell();
                            cellCheck.Value = false;

                            DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
                            nameCell.Value = webDescriptor.DisplayName;

                            DataGridViewTextBoxCell buildCell = new DataGridViewTextBoxCell();
                            buildCell.Value = webDescriptor.Build;

                            DataGridViewTextBoxCell typeCell = new DataGridViewTextBoxCell();
                            typeCell.Value = "Update";

                            DataGridViewTextBoxCell sizeCell = new DataGridViewTextBoxCell();
                            sizeCell.Value = FormatFileSize(webDescriptor.DownloadSize);

                            // Progress starts at -1; UpdateInstallProgress later writes values
                            // from 0 to 100 into this cell.
                            DataGridViewProgressCell progress = new DataGridViewProgressCell();
                            progress.Value = -1;

                            DataGridViewRow row = new DataGridViewRow();
                            // Cell order must match the grid's column order: the other handlers
                            // read the check box as Cells[0] and progress as Cells[5].
                            row.Cells.AddRange(new DataGridViewCell[] { cellCheck, nameCell, buildCell, typeCell, sizeCell, progress });
                            // The descriptor in Tag is what BtnDownload_Click queues and what
                            // DownloadEngine and the tooltip read back.
                            row.Tag = webDescriptor;

                            dataGridView.Rows.Add(row);
                        }

                    }
                    else // Importer is NOT installed - add to list of available importers to install
                    {
                        DataGridViewCheckBoxCell cellCheck = new DataGridViewCheckBoxCell();
                        cellCheck.Value = false;

                        DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
                        nameCell.Value = webDescriptor.DisplayName;

                        DataGridViewTextBoxCell buildCell = new DataGridViewTextBoxCell();
                        buildCell.Value = webDescriptor.Build;

                        DataGridViewTextBoxCell typeCell = new DataGridViewTextBoxCell();
                        typeCell.Value = "New";

                        DataGridViewTextBoxCell sizeCell = new DataGridViewTextBoxCell();
                        sizeCell.Value = FormatFileSize(webDescriptor.DownloadSize);

                        DataGridViewProgressCell progress = new DataGridViewProgressCell();
                        progress.Value = -1;

                        DataGridViewRow row = new DataGridViewRow();
                        row.Cells.AddRange(new DataGridViewCell[] { cellCheck, nameCell, buildCell, typeCell, sizeCell, progress });
                        row.Tag = webDescriptor;

                        dataGridView.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = String.Format("Failed to update available importer list, exception occurs:{0}{1}",
                            Environment.NewLine, ex.Message);
                return false;
            }

            // This also covers remote lists in which every importer is already current or had an
            // invalid build, so the caller closes the dialog.
            if (dataGridView.Rows.Count == 0)
            {
                errorMsg = "There are no updates available at this time";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fetches the remote list first, then the local one. It returns false with a message when
        /// configuration is missing, either list is unavailable, or anything throws.
        /// </summary>
        private bool GetImporterLists(out XDocument localImportersListXML, out XDocument webImportersListXML, out string resMessage)
        {
            localImportersListXML = null;
            webImportersListXML = null;
            resMessage = null;

            try
            {
                // The default context name is "centro" followed by the assembly version with its
                // dots removed; version 3.1.2 gives "centro312".
                String defaultContext = String.Format("centro{0}", ApplicationInfo.GetVersion(System.Reflection.Assembly.GetExecutingAssembly()).Replace(".", ""));
                // appSettings is reloaded from disk, so edits to the config file take effect the
                // next time the list is read, without a restart.
                ConfigurationManager.RefreshSection("appSettings");
                String serverAddress = ConfigurationManager.AppSettings["UpdaterAddress"] ?? "http://arm.updates.example/importers/latest";
                String contextAppName = String.Format("/{0}", ConfigurationManager.AppSettings["ContextAppName"] ?? defaultContext);
                String role = ConfigurationManager.AppSettings["Role"] ?? "release";

                m_log.Add("Prepare to get importers list from web");
                m_log.Add("defaultContext = \"" + defaultContext + "\"");
                m_log.Add("serverAddress = \"" + serverAddress + "\"");
                m_log.Add("contextAppName = \"" + contextAppName + "\"");
                m_log.Add("role = \"" + role + "\"");

                // The fallbacks cover missing keys, but a key that is present and blank still ends
                // up here.
                if (String.IsNullOrWhiteSpace(serverAddress) || String.IsNullOrWhiteSpace(contextAppName) || String.IsNullOrWhiteSpace(role))
                {
                    resMessage = String.Format("Incorrect application configuration");
                    return false;
                }


                // Role is matched case-insensitively against the enum names; when no name matches,
                // the list type stays release.
                ImporterListUpdater.ImporterListType t = ImporterListUpdater.ImporterListType.release;
                foreach (ImporterListUpdater.ImporterListType tmp in Enum.GetValues(typeof(ImporterListUpdater.ImporterListType)))
                {
                    if (role.ToLower().CompareTo(tmp.ToString().ToLower()) == 0)
                    {
                        t = tmp;
                    }
                }

                {
                    ImporterListUpdater lu = new ImporterListUpdater();
                    // The last argument is a URI template passed through unchanged; it is filled
                    // in by ImporterListUpdater.
                    lu.Perform(serverAddress, contextAppName, t, ImporterListUpdater.MessageFormat.XML, "{BaseUri}?role={role}&result={result}");
                    lu.GetImportersList(true);
                    m_log.Add("target URI = \"" + lu.TargetUriString + "\"");
                    webImportersListXML = lu.ImportersListXML;

                    if (webImportersListXML == null)
                    {
                        resMessage = "Failed to load available importers list from web";
                        return false;
                    }

                    localImportersListXML = GetLocalImportersList();

                    if (localImportersListXML == null)
                    {
                        resMessage = String.Format("Local importers XML file is not found");
                        return false;
                    }

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                resMessage = String.Format("Failed to obtain importer list. {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Enables or disables all three buttons together. The form uses it during loading and
        /// downloads; the check-box handlers change only btnDownload.
        /// </summary>
        private void UpdateButtonState(bool isEnabled)
        {
            btnCheckAll.Enabled = isEnabled;
            btnDownload.Enabled = isEnabled;
            btnCheckAll.Enabled = isEnabled;
            btnUnCheckAll.Enabled = isEnabled;
        }

        /// <summary>
        /// Loads the list file stored in the same directory as the service executable path reported
        /// by the queue manager. It returns null when that path is unavailable, the file is
        /// missing, or loading throws; failures are logged, not thrown.
        /// </summary>
        private XDocument GetLocalImportersList()
        {
            XDocument listXML = null;

            try
            {
                string serviceFilePath;
                string localImportersPath = String.Empty;

                bool pathRead = m_qmanager.GetPubCoreFilePath(out serviceFilePath);
                if (!pathRead)
                {
                    serviceFilePath = string.Empty;
                }

                if (String.IsNullOrWhiteSpace(serviceFilePath))
                {
                    return null;
                }

                string root = System.IO.Path.GetDirectoryName(serviceFilePath);
                if (!String.IsNullOrWhiteSpace(root))
                {
                    localImportersPath = System.IO.Path.Combine(root, ImporterInstaller.ImportersListName);
                }

                if (!System.IO.File.Exists(localImportersPath))
                {
                    m_log.Add(String.Format("Local importers list {0} does not exist or is not accessible.", localImportersPath));
                    return null;
                }

                listXML = XDocument.Load(localImportersPath);
                m_log.Add(String.Format("Local importers list {0} is loaded", localImportersPath));
            }
            catch (System.Exception ex)
            {
                m_log.Add(String.Format("Failed to load local importers list {0}. {1}", listXML, ex.Message));
            }

            return listXML;
        }

        //Method used to convert bytes into KB, MB and GB.. etc for File Size
        private String FormatFileSize(long bytes)
        {
            // Units are ordered largest first, so the first unit smaller than the value is used.
            // For example, 1536 bytes fails the GB and MB tests, passes 1536 > 1024 and gives "1.5
            // KB".
            string[] sizes = { "GB", "MB", "KB", "Bytes" };
            long max = (long)System.Math.Pow(1024, sizes.Length - 1);

            foreach (string size in sizes)
            {
                // The test is strict, so exactly 1024 bytes reads as "1024 Bytes". Values of 1 or
                // less pass no test and reach the final return.
                if (bytes > max) return string.Format("{0:##.##} {1}", decimal.Divide(bytes, max), size);
                max /= 1024;
            }

            return "0 Bytes";
        }

        /// <summary>
        /// Runs on the background thread started by BtnDownload_Click. Each queued importer is
        /// downloaded to a temp file, installed and reported on its grid row. When all are done,
        /// the grid is reloaded on the UI thread.
        /// </summary>
        protected void DownloadEngine()
        {
            // Rows are found again by Clsid rather than by a stored index; if several rows match,
            // the last one wins, and a descriptor with no row is skipped.
            foreach (ImporterDescriptor i in m_importersForInstall)
            {
                Int32 importerGridIndex = -1;
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    ImporterDescriptor descr = (ImporterDescriptor)row.Tag;
                    if (descr.Clsid == i.Clsid)
                    {
                        importerGridIndex = row.Index;
                    }
                }
                if (importerGridIndex != -1)
                {
                    String tempFileName = System.IO.Path.GetTempFileName();

                    // Download importer
                    ImporterDownloader downloader = new ImporterDownloader(i, tempFileName);
                    downloader.StartDownload();

                    dataGridView.Invoke(m_updateUIDelegate, new Object[] { importerGridIndex, String.Format("Importer {0} {1} / Download Preparing", i.DisplayName, i.Build), 0 });
                    m_log.Add(String.Format("Importer {0} {1} / Starting Download {2} to {3}", i.DisplayName, i.Build, i.DownloadUrl, tempFileName));
                    // WaitForComplete is polled once per second so the row keeps updating. The
                    // download is scaled into the 0–80 range, leaving 85 and 100 for the install
                    // steps: 50% downloaded shows as 40.
                    while (!downloader.WaitForComplete(1000))
                    {
                        int proc = (int)((double)downloader.LastPercentage * 0.8);
                        dataGridView.Invoke(m_updateUIDelegate, new Object[] { importerGridIndex, String.Format("Importer {0} {1} / Download {2}%", i.DisplayName, i.Build, proc), proc });
                    }

                    if (!downloader.DownloadSuccess)
                    {
                        // A failed download resets the row to 0 and skips installation, but the
                        // temp file is still deleted below.
                        dataGridView.Invoke(m_updateUIDelegate, new Object[] { importerGridIndex, String.Format("Importer {0} {1} / Download Fail", i.DisplayName, i.Build), 0 });
                        m_log.Add(String.Format("Importer {0} {1} / Download Failure. {2}", i.DisplayName, i.Build, downloader.LastError));
                    }
                    else
                    {
                        dataGridView.Invoke(m_updateUIDelegate, new Object[] { importerGridIndex, String.Format("Importer {0} {1} / Download Complete", i.DisplayName, i.Build), 80 });
                        m_log.Add(String.Format("Importer {0} {1} / Download Complete", i.DisplayName, i.Build));
                    }

                    // Install importer
                    if (downloader.DownloadSuccess)
                    {
                        string serviceFilePath = String.Empty;
                        // The install directory is looked up again for each importer, using the
                        // same service-path rule as GetLocalImportersList.
                        bool pathRead = m_qmanager.GetPubCoreFilePath(out serviceFilePath);
                        if (!pathRead)
                        {
                            serviceFilePath = string.Empty;
                        }

                        if (!String.IsNullOrWhiteSpace(serviceFilePath))
                        {
                            String installPath = Path.GetDirectoryName(serviceFilePath);

                            dataGridView.Invoke(m_updateUIDelegate, new Object[] { importerGridIndex, String.Format("Importer {0} {1} / Installing ...", i.DisplayName, i.Build), 85 });
                            ImporterInstaller installer = new ImporterInstaller(i, tempFileName, i.DisplayName, installPath);
                            m_log.Add(String.Format("Importer {0} {1} / Installing {2} with arguments: {3}", i.DisplayName, i.Build, tempFileName, String.Format(i.InstallParameters, 2, installPath)));
                            installer.Start();
                        }

                        dataGridView.Invoke(m_updateUIDelegate, new Object[] { importerGridIndex, String.Format("Importer {0} {1} / Installed ", i.DisplayName, i.Build), 100 });
                        m_log.Add(String.Format("Importer {0} {1} / Installed ", i.DisplayName, i.Build));
                    }
                    // Remove temp file
                    File.Delete(tempFileName);
                }
            }

            // Every grid change must happen on the UI thread, so the reload is marshalled with
            // Invoke instead of being called directly.
            this.Invoke(new MethodInvoker(CompleteDownloadInstall));
        }

        public void CompleteDownloadInstall()
        {
            UpdateList();
        }

        private void DownloadInstall_Shown(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// The grid is read-only and edited only in code, so check boxes are toggled here by hand.
        /// Frozen rows, which are already queued for install, ignore clicks.
        /// </summary>
        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dataGridView.Rows[e.RowIndex].Frozen == true)
            {
                return;
            }

            // The button is disabled first and turned back on only if at least one row is still
            // checked after the toggle.
            btnDownload.Enabled = false;

            bool curState = (bool)dataGridView.Rows[e.RowIndex].Cells[0].Value;
            dataGridView.Rows[e.RowIndex].Cells[0].Value = !curState;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if ((bool)row.Cells[0].Value == true)
                {
                    // A download in progress keeps the button off until the list is read again.
                    btnDownload.Enabled = m_downloadThreadHandle == null || !m_downloadThreadHandle.IsAlive;
                    break;
                }
            }
        }

        private void DataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The tooltip text is reset only when the mouse moves to a different row, so moving
            // across cells of the same row does not restart it.
            if (e.RowIndex >= 0 && (e.RowIndex < dataGridView.Rows.Count) && (m_enteredRow != e.RowIndex))
            {
                ImporterDescriptor descriptor = dataGridView.Rows[e.RowIndex].Tag as ImporterDescriptor;
                if (descriptor == null)
                    return;

                dataGridView.PointToClient(Control.MousePosition);

                m_descriptionToolTip.Hide(dataGridView);

                // Each ". " in the description becomes a line break, so every sentence starts its
                // own tooltip line.
                m_descriptionToolTip.SetToolTip(dataGridView, descriptor.Description.Replace(". ", ".\n"));

                m_enteredRow = e.RowIndex;
            }
        }

        /// <summary>
        /// Frozen rows keep their state. Install is enabled unconditionally, without the
        /// download-thread check the cell-click handler applies.
        /// </summary>
        private void BtnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (!(bool)row.Cells[0].Value && !row.Frozen)
                {
                    row.Cells[0].Value = true;
                }
            }

            btnDownload.Enabled = true;
        }

        private void BtnUnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if ((bool)row.Cells[0].Value && !row.Frozen)
                {
                    row.Cells[0].Value = false;
                }
            }

            btnDownload.Enabled = false;
        }

        /// <summary>
        /// Queues every checked, non-frozen row and starts one download thread for the whole batch.
        /// </summary>
        private void BtnDownload_Click(object sender, EventArgs e)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                UpdateButtonState(false);
                m_importersForInstall = new List<ImporterDescriptor>();

                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    if ((bool)row.Cells[0].Value && !row.Frozen)
                    {
                        ImporterDescriptor imp = (ImporterDescriptor)row.Tag;
                        m_importersForInstall.Add(imp);
                        // Frozen marks the row as queued: the check handlers and any later Install
                        // click skip it until UpdateList rebuilds the grid.
                        row.Frozen = true; // Disable rows with install importers
                    }
                }

                if (m_importersForInstall.Count > 0)
                {
                    m_downloadThreadHandle = new Thread(new ThreadStart(DownloadEngine));
                    m_downloadThreadHandle.Start();
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
                // When a thread was started the list is non-empty, so the buttons stay disabled
                // until the reload after the batch. If nothing was queued, the buttons come back
                // as long as the grid has rows.
                UpdateButtonState(dataGridView.RowCount > 0 && m_importersForInstall.Count == 0);
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            dataGridView.ClearSelection(); // Disable visible changing row selecting
        }
    }
}
