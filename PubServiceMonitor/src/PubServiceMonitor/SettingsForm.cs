/*
 * Shows and edits the publisher service settings: the PubCore.exe path, the concurrent publishing
 * process count, the cleanup period in days, the auto-deploy importers flag, and the updater
 * address kept in the application's config file. The constructor reads each service value through
 * the QueueManager wrapper methods into fields, checks it or replaces it with a fallback, and
 * fills the controls. Control events then keep those fields in step with the user's edits. On OK
 * the fields are written back through the matching setter wrappers, and the form closes only if
 * every write reports success. Each wrapper turns a thrown exception into false. A public static
 * launcher starts the ImporterProperties tool or brings it forward, keeping its Process on the
 * main window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using pellenix.publisher.service;
using PubServiceMonitor.Properties;
using System.Configuration;

namespace PubServiceMonitor
{
    /// <summary>
    /// Dialog that reads the publisher settings through QueueManager when it is built and writes
    /// them all back on OK. A failed read falls back to a local default, and a failed write keeps
    /// the dialog open.
    /// </summary>
    public class SettingsForm : Form
    {
        #region Variables
        /// <summary>
        /// Lower and upper bounds for the concurrent process count; the constructor sets the upper
        /// bound to the logical CPU count.
        /// </summary>
        private int m_MinValue = 1;
        private int m_MaxValue = 1;
        private int m_PubProcessCount;
        /// <summary>
        /// Last in-range count that was accepted; numConcurrent_ValueChanged restores it when the
        /// control holds a value outside the bounds.
        /// </summary>
        private int m_PrevPubProcessCount;
        private int m_CPUCount;
        /// <summary>
        /// Starts true and is overwritten by a successful service read and by every checkbox
        /// change; OK sends whatever it holds.
        /// </summary>
        private bool m_autoDeployImporter = true;
        /// <summary>
        /// Day count shown in cleanupDaysPeriod and sent to the service on OK.
        /// </summary>
        private int m_cleanupCompleteDays;
        private string m_pubCorePath;
        /// <summary>
        /// Service access used by every Get and Set wrapper below and by the importer-properties
        /// launcher.
        /// </summary>
        private QueueManager m_qmanager;
        /// <summary>
        /// Owner of m_importerPropProcess, so the launched tool is tracked by the main window
        /// rather than by this dialog.
        /// </summary>
        private MonitorForm m_parentWnd;

        private IContainer components;
        private Button Ok;
        private Button Cancel;
        private GroupBox groupBox1;
        private TextBox sourceFolderTextBox;
        private Button browseSourceFolderButton;
        private Label label1;
        protected NumericUpDown numConcurrent;
        private GroupBox groupBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private OpenFileDialog openFileDialog;
        private Label label2;
        private Label label3;
        private Label label4;
        private NumericUpDown cleanupDaysPeriod;
        private GroupBox groupBox3;
        private Button btnImpPropApp;
        private CheckBox autoDeployImporter;
        private Label label6;
        private GroupBox groupBox4;
        private Label label5;
        private TextBox addressARMServerTextBox;
        #endregion

        #region Constructions
        /// <summary>
        /// Reads the path, the process count, the auto-deploy flag and the cleanup days in that
        /// order. Any read that fails falls back to a local value, so the dialog can still be built
        /// and opened.
        /// </summary>
        public SettingsForm(QueueManager qmanager, MonitorForm parentWnd)
        {
            m_qmanager = qmanager;
            m_parentWnd = parentWnd;

            InitializeComponent();

            // A failed read leaves the path empty. OK then skips writing the path and reports
            // failure, so the user has to pick PubCore.exe before the dialog can close.
            bool isConnect = GetPubCoreFilePath(out m_pubCorePath);
            if (!isConnect)
            {
                m_pubCorePath = "";
            }

            sourceFolderTextBox.Text = m_pubCorePath;

            //get current system processor count
            m_CPUCount = Environment.ProcessorCount;
            // Replaces the designer text with the real count, e.g. 4 logical CPUs gives "*max
            // value = logical CPU count = 4".
            label3.Text = String.Format("*max value = logical CPU count = {0}", m_CPUCount.ToString());

            //get current value for concurrent processes count
            m_MinValue = 1;
            // These are assigned before the range changes below. Narrowing the range can move
            // Value and raise numConcurrent_ValueChanged, which checks against m_MinValue and
            // m_MaxValue.
            m_MaxValue = m_CPUCount;
            // On a single-CPU machine the range is 1..1, so there is nothing to choose.
            if (m_MaxValue == m_MinValue)
            {
                numConcurrent.Enabled = false;
            }

            numConcurrent.Minimum = m_MinValue;
            numConcurrent.Maximum = m_CPUCount;

            isConnect = GetConcurrentPublishingProcess();
            // A failed read or a stored count outside 1..CPU count falls back to 1. For example, 8
            // stored on a 4-CPU machine shows as 1.
            if (isConnect && ((m_PubProcessCount < m_MinValue) || (m_PubProcessCount > m_MaxValue)) || !isConnect)
            {
                m_PubProcessCount = m_MinValue;
            }

            // The checkbox is set only from a successful read.
            if (GetAutoDeployImporters())
            {
                autoDeployImporter.Checked = m_autoDeployImporter;
            }

            // This is the value numConcurrent_ValueChanged restores when it sees an out-of-range
            // entry.
            m_PrevPubProcessCount = m_PubProcessCount;
            // The value is in range at this point, so the ValueChanged handler accepts it, e.g. a
            // stored 3 on a 4-CPU machine shows as 3.
            numConcurrent.Value = m_PubProcessCount;
            // Uses the same test as the check above, so on a single-CPU machine the control stays
            // disabled.
            numConcurrent.Enabled = (m_MaxValue > m_MinValue);

            //get current value for database cleanup
            isConnect = GetCleanupTime();
            if (!isConnect)
            {
                // A failed read shows zero days.
                m_cleanupCompleteDays = 0;
            }
            // cleanupDaysPeriod starts with the NumericUpDown default range of 0..100; its upper
            // bound is raised to fit a larger stored value.
            cleanupDaysPeriod.Maximum = Math.Max(cleanupDaysPeriod.Maximum, m_cleanupCompleteDays);
            // Setting Value raises cleanupDaysPeriod_ValueChanged, which parses the same number
            // back into m_cleanupCompleteDays.
            cleanupDaysPeriod.Value = m_cleanupCompleteDays;
            // A missing UpdaterAddress key shows the built-in address. UpdateAppSettings uses the
            // same default, so leaving the text unchanged writes nothing.
            addressARMServerTextBox.Text = ConfigurationManager.AppSettings["UpdaterAddress"] ?? "http://arm.updates.example/importers/latest";
        }
        #endregion

        #region Event Handles

        /// <summary>
        /// The &amp;= operator does not short-circuit, so every setter runs even after an earlier
        /// one fails. Some settings may be saved while the dialog still reports an error and stays
        /// open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Writes happen in a fixed order: process count, path, cleanup days, auto-deploy flag,
            // then the updater address in the config file.
            bool ok = true;
            ok &= SetConcurrentPublishingProcess();

            // An empty path is never sent to the service and always counts as a failure.
            if (!String.IsNullOrEmpty(m_pubCorePath))
            {
                ok &= SetPubCoreFilePath();
            }
            else
            {
                ok = false;
            }

            ok &= SetCleanupTime();
            ok &= SetAutoDeployImporters();
            ok &= UpdateAppSettings();

            if (!ok)
            {
                string warningText = "Settings can`t be applied to the database. Please try again";

                MessageBox.Show(warningText, "DataBase Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reached only when every write reported success.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written; the values read in the constructor and any edits are dropped.
            Close();
        }

        /// <summary>
        /// An out-of-range value is put back to the last accepted one. Setting Value re-enters this
        /// handler, this time with an in-range value.
        /// </summary>
        private void numConcurrent_ValueChanged(object sender, EventArgs e)
        {
            // For example, with bounds 1..4 and a last accepted value of 3, an entry of 9 is put
            // back to 3.
            if ((numConcurrent.Value >= m_MinValue) && (numConcurrent.Value <= m_MaxValue))
            {
                m_PubProcessCount = (int)numConcurrent.Value;
                m_PrevPubProcessCount = m_PubProcessCount;
            }
            else
            {
                numConcurrent.Value = m_PrevPubProcessCount;
                return;
            }
        }

        private void autoDeployImporter_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is attached only to the autoDeployImporter checkbox, so the cast always
            // sees a CheckBox.
            CheckBox checkbox = (CheckBox)sender;
            m_autoDeployImporter = checkbox.Checked;
        }

        private void btnImpPropApp_Click(object sender, EventArgs e)
        {
            // The process is tracked on the main window, so a tool started from here stays tracked
            // after this dialog closes.
            ImpPropAppLaunch(m_qmanager, m_parentWnd); 
        }


        /// <summary>
        /// Keeps at most one tracked ImporterProperties process per main window. A running instance
        /// is brought to the front instead of starting another.
        /// </summary>
        public static void ImpPropAppLaunch(QueueManager qmanager, MonitorForm mainWnd)
        {
            if (null == mainWnd.m_importerPropProcess || mainWnd.m_importerPropProcess.HasExited)
            {
                string appPublisherPath;
                string appImporterPropertiesPath = string.Empty;
                // Reads the path stored by the service, not this dialog's m_pubCorePath, so a path
                // edited here but not yet saved is not used.
                bool isConnect = qmanager.GetPubCoreFilePath(out appPublisherPath);
                if (!isConnect)
                {
                    appPublisherPath = string.Empty;
                }

                // If no publisher path is available, nothing is launched and no message is shown.
                if (string.IsNullOrWhiteSpace(appPublisherPath))
                    return;
                
                try
                {
                    // ImporterProperties.exe is expected beside PubCore.exe, e.g.
                    // C:\Pub\PubCore.exe gives C:\Pub\ImporterProperties.exe.
                    string pubCoreFolder = Path.GetDirectoryName(appPublisherPath);
                    appImporterPropertiesPath = Path.Combine(pubCoreFolder, @"ImporterProperties.exe");

                    // The Process object is stored before Start, so the next click sees it through
                    // HasExited.
                    mainWnd.m_importerPropProcess = new Process();

                    ProcessStartInfo info = new ProcessStartInfo
                    {
                        FileName = appImporterPropertiesPath,
                        WindowStyle = ProcessWindowStyle.Normal
                    };
                    // Lets the Process raise its Exited event when the tool closes.
                    mainWnd.m_importerPropProcess.EnableRaisingEvents = true;
                    mainWnd.m_importerPropProcess.StartInfo = info;
                    // A missing ImporterProperties.exe makes Start throw, which the catch below
                    // reports.
                    mainWnd.m_importerPropProcess.Start();

                }
                catch (Exception ex)
                {
                    // Without this reset the next click would test HasExited on a Process that
                    // never started, which throws.
                    mainWnd.m_importerPropProcess = null;
                    // The message lists the target path on its own line, then the exception text,
                    // e.g. "Could not start ...", the path, a blank line, then "Exception occurs:
                    // ...".
                    string warningText = String.Format("Could not start Importer Properties application{0}{2}{0}{0}Exception occurs: {1}",
                        Environment.NewLine, ex.Message, appImporterPropertiesPath);
                    MessageBox.Show(warningText, Resources.CENTRO_Service_Monitor, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                Win32.ShowWindow(mainWnd.m_importerPropProcess.MainWindowHandle, Win32.WindowShowStyle.ShowNormal);
                Win32.SetForegroundWindow((int)mainWnd.m_importerPropProcess.MainWindowHandle);
            }

        }

        private void browseSourceFolderButton_Click(object sender, EventArgs e)
        {
            // The filter shows only files named PubCore.exe, so a path picked here skips the check
            // done in sourceFolderTextBox_Leave.
            DialogResult userSelected = openFileDialog.ShowDialog(this);

            if (userSelected == DialogResult.OK)
            {
                m_pubCorePath = openFileDialog.FileName;
                sourceFolderTextBox.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// The file name must equal "PubCore.exe" exactly (ordinal, case-sensitive) and the file
        /// must exist. Otherwise the last accepted path comes back.
        /// </summary>
        private void sourceFolderTextBox_Leave(object sender, EventArgs e)
        {
            string newFilePath = sourceFolderTextBox.Text;

            try
            {
                // Path.GetFileName can throw on a path with invalid characters, which the catch
                // below handles. An empty text box gives an empty file name, so it is rejected and
                // the previous path comes back.
                if (Path.GetFileName(newFilePath) != @"PubCore.exe" || !File.Exists(newFilePath))
                {
                    string warningText = String.Format("PubCore.exe is not found by entered path.\r\n{0}\r\n\r\nPrevious path value is restored.\r\n{1}",
                                                    newFilePath, m_pubCorePath);
                    MessageBox.Show(this, warningText, Resources.CENTRO_Service_Monitor, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Putting the old text back keeps the text box and m_pubCorePath in agreement,
                    // so OK writes the path that is shown.
                    sourceFolderTextBox.Text = m_pubCorePath;
                    return;
                }
                else
                {
                    m_pubCorePath = newFilePath;
                    return;
                }
            }
            catch (Exception ex)
            {
                string warningText = String.Format("{0}\r\n{1}\r\n\r\nPrevious path value is restored.\r\n{2}",
                            ex.Message, newFilePath, m_pubCorePath);
                MessageBox.Show(this, warningText, Resources.CENTRO_Service_Monitor, MessageBoxButtons.OK, MessageBoxIcon.Error);
                sourceFolderTextBox.Text = m_pubCorePath;
            }
        }

        /// <summary>
        /// Cleanup days are always taken from the control here, never from typed text that has not
        /// yet been committed to Value.
        /// </summary>
        private void cleanupDaysPeriod_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Value is a decimal. With the default of zero decimal places its text is a whole
                // number, so the parse yields the day count.
                m_cleanupCompleteDays = int.Parse(cleanupDaysPeriod.Value.ToString());
            }
            catch
            {
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Get concurrent processes count
        /// </summary>
        /// <returns>flag</returns>
        private bool GetConcurrentPublishingProcess()
        {
            bool isConnect = false;
            try
            {
                // The out argument writes straight into m_PubProcessCount; the constructor checks
                // the range afterwards.
                isConnect = m_qmanager.GetCountConcurrentPublishingProcess(out m_PubProcessCount);
            }
            catch (Exception)
            {
                isConnect = false;
            }

            return isConnect;
        }
        /// <summary>
        /// Set concurrent processes count 
        /// </summary>
        /// <returns>flag</returns>
        private bool SetConcurrentPublishingProcess()
        {
            bool isConnect = false;
            try
            {
                // Sends the count last accepted by numConcurrent_ValueChanged.
                isConnect = m_qmanager.SetCountConcurrentPublishingProcess(m_PubProcessCount);
            }
            catch (Exception)
            {
                isConnect = false;
            }

            return isConnect;
        }

        private bool GetAutoDeployImporters()
        {
            bool isConnect = false;
            try
            {
                // A successful read fills m_autoDeployImporter, which the constructor then copies
                // to the checkbox.
                isConnect = m_qmanager.GetAutoDeployImporters(out m_autoDeployImporter);
            }
            catch (Exception)
            {
                isConnect = false;
            }

            return isConnect;
        }

        private bool SetAutoDeployImporters()
        {
            bool isConnect = false;
            try
            {
                // Sends the flag as last set by the checkbox or by the constructor read.
                isConnect = m_qmanager.SetAutoDeployImporters(m_autoDeployImporter);
            }
            catch (Exception)
            {
                isConnect = false;
            }

            return isConnect;
        }

        /// <summary>
        /// The out value is set first so it is assigned even when the call throws.
        /// </summary>
        private bool GetPubCoreFilePath(out string pubCorePath)
        {
            pubCorePath = "";
            try
            {
                return m_qmanager.GetPubCoreFilePath(out pubCorePath);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool SetPubCoreFilePath()
        {
            try
            {
                // Called from btnOk_Click only when the path is not empty.
                return m_qmanager.SetPubCoreFilePath(m_pubCorePath);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Get Cleanup time completed item in days
        /// </summary>
        /// <returns>flag</returns>
        private bool GetCleanupTime()
        {
            bool isConnect = false;
            try
            {
                // The out argument fills m_cleanupCompleteDays directly; the constructor zeroes it
                // if this returns false.
                isConnect = m_qmanager.GetCleanupTime(out m_cleanupCompleteDays);
            }
            catch (Exception)
            {
                isConnect = false;
            }

            return isConnect;
        }

        /// <summary>
        /// Set Cleanup time completed item in days
        /// </summary>
        /// <returns>flag</returns>
        private bool SetCleanupTime()
        {
            // Sends the day count last parsed by cleanupDaysPeriod_ValueChanged.
            bool connect = false;
            try
            {
                connect = m_qmanager.SetCleanupTime(m_cleanupCompleteDays);
            }
            catch (Exception)
            {
                connect = false;
            }

            return connect;
        }

        /// <summary>
        /// Writes UpdaterAddress to the exe configuration file only when the text differs from the
        /// value currently in effect.
        /// </summary>
        private bool UpdateAppSettings() {
            // An unchanged address counts as success, so it never blocks OK.
            bool ret = true;
            String curAddress = ConfigurationManager.AppSettings["UpdaterAddress"] ?? "http://arm.updates.example/importers/latest";
            String lastAddress = addressARMServerTextBox.Text;
            // The comparison is ordinal and case-sensitive, so a change only in letter case or in
            // trailing spaces is still written.
            if (!lastAddress.Equals(curAddress)){
                try {
                    // Opens the configuration file of the running executable, not a per-user file.
                    Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    // Remove followed by Add replaces the key whether or not it already exists.
                    config.AppSettings.Settings.Remove("UpdaterAddress");
                    config.AppSettings.Settings.Add("UpdaterAddress", 
                        addressARMServerTextBox.Text);
                    config.Save(ConfigurationSaveMode.Modified);
                    // Without this refresh, later AppSettings reads in this process would still
                    // return the cached old address.
                    ConfigurationManager.RefreshSection("appSettings");
                } catch (Exception) {
                    // Any failure to open, change or save the file makes OK report an error and
                    // keep the dialog open.
                    ret = false;
                }
            }
            return ret;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Frees the designer container when called from Dispose; base.Dispose then frees the form
        /// and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with layout suspended and wraps the two NumericUpDown setups in
        /// BeginInit/EndInit, so Minimum and Value can be set in any order. The designer range for
        /// numConcurrent starts at 2 and is replaced by 1..CPU count in the constructor.
        /// AcceptButton makes Enter run btnOk_Click and CancelButton makes Esc close the form. The
        /// form keeps a fixed size because its minimum and maximum sizes are equal.
        /// </summary>
        private void InitializeComponent()
        {
            Ok = new Button();
            Cancel = new Button();
            groupBox1 = new GroupBox();
            autoDeployImporter = new CheckBox();
            label6 = new Label();
            label4 = new Label();
            cleanupDaysPeriod = new NumericUpDown();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            sourceFolderTextBox = new TextBox();
            numConcurrent = new NumericUpDown();
            browseSourceFolderButton = new Button();
            groupBox2 = new GroupBox();
            checkBox3 = new CheckBox();
            checkBox2 = new CheckBox();
            openFileDialog = new OpenFileDialog();
            groupBox3 = new GroupBox();
            btnImpPropApp = new Button();
            groupBox4 = new GroupBox();
            label5 = new Label();
            addressARMServerTextBox = new TextBox();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)cleanupDaysPeriod).BeginInit();
            ((ISupportInitialize)numConcurrent).BeginInit();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // Ok
            // 
            Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Ok.Location = new Point(185, 464);
            Ok.Name = "Ok";
            Ok.Size = new Size(75, 26);
            Ok.TabIndex = 11;
            Ok.Text = "Ok";
            Ok.UseVisualStyleBackColor = true;
            Ok.Click += new EventHandler(btnOk_Click);
            // 
            // Cancel
            // 
            Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new Point(266, 464);
            Cancel.Name = "Cancel";
            Cancel.Size = new Size(75, 26);
            Cancel.TabIndex = 0;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            Cancel.Click += new EventHandler(btnCancel_Click);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(autoDeployImporter);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cleanupDaysPeriod);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(sourceFolderTextBox);
            groupBox1.Controls.Add(numConcurrent);
            groupBox1.Controls.Add(browseSourceFolderButton);
            groupBox1.Location = new Point(6, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(335, 195);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Publisher Service";
            // 
            // autoDeployImporter
            // 
            autoDeployImporter.AutoSize = true;
            autoDeployImporter.Location = new Point(109, 169);
            autoDeployImporter.Margin = new Padding(2, 2, 2, 2);
            autoDeployImporter.Name = "autoDeployImporter";
            autoDeployImporter.RightToLeft = RightToLeft.Yes;
            autoDeployImporter.Size = new Size(125, 17);
            autoDeployImporter.TabIndex = 13;
            autoDeployImporter.Text = "Auto Deploy Importer";
            autoDeployImporter.UseVisualStyleBackColor = true;
            autoDeployImporter.CheckedChanged += new EventHandler(autoDeployImporter_CheckedChanged);
            // 
            // label6
            // 
            label6.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label6.Location = new Point(22, 145);
            label6.Name = "label6";
            label6.Size = new Size(190, 14);
            label6.TabIndex = 10;
            label6.Text = "*value is days";
            label6.TextAlign = ContentAlignment.TopRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(96, 131);
            label4.Name = "label4";
            label4.Size = new Size(115, 13);
            label4.TabIndex = 9;
            label4.Text = "Records Cleanup Time";
            // 
            // cleanupDaysPeriod
            // 
            cleanupDaysPeriod.Location = new Point(218, 131);
            cleanupDaysPeriod.Name = "cleanupDaysPeriod";
            cleanupDaysPeriod.Size = new Size(84, 20);
            cleanupDaysPeriod.TabIndex = 8;
            cleanupDaysPeriod.TextAlign = HorizontalAlignment.Center;
            cleanupDaysPeriod.ValueChanged += new EventHandler(cleanupDaysPeriod_ValueChanged);
            // 
            // label3
            // 
            label3.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label3.Location = new Point(21, 103);
            label3.Name = "label3";
            label3.Size = new Size(190, 14);
            label3.TabIndex = 6;
            label3.Text = "*max value = logical CPU count";
            label3.TextAlign = ContentAlignment.TopRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 89);
            label2.Name = "label2";
            label2.Size = new Size(193, 13);
            label2.TabIndex = 5;
            label2.Text = "Publishing Concurrent Processes Count";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 36);
            label1.Name = "label1";
            label1.Size = new Size(155, 13);
            label1.TabIndex = 2;
            label1.Text = "Publisher Core Application Path";
            // 
            // sourceFolderTextBox
            // 
            sourceFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sourceFolderTextBox.Location = new Point(21, 52);
            sourceFolderTextBox.Name = "sourceFolderTextBox";
            sourceFolderTextBox.Size = new Size(248, 20);
            sourceFolderTextBox.TabIndex = 3;
            sourceFolderTextBox.Leave += new EventHandler(sourceFolderTextBox_Leave);
            // 
            // numConcurrent
            // 
            numConcurrent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            numConcurrent.Location = new Point(218, 89);
            numConcurrent.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            numConcurrent.Name = "numConcurrent";
            numConcurrent.Size = new Size(83, 20);
            numConcurrent.TabIndex = 7;
            numConcurrent.TextAlign = HorizontalAlignment.Center;
            numConcurrent.Value = new decimal(new int[] { 2, 0, 0, 0 });
            numConcurrent.ValueChanged += new EventHandler(numConcurrent_ValueChanged);
            // 
            // browseSourceFolderButton
            // 
            browseSourceFolderButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            browseSourceFolderButton.Cursor = Cursors.Hand;
            browseSourceFolderButton.FlatAppearance.BorderColor = SystemColors.Control;
            browseSourceFolderButton.FlatAppearance.BorderSize = 0;
            browseSourceFolderButton.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            browseSourceFolderButton.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            browseSourceFolderButton.FlatStyle = FlatStyle.Flat;
            browseSourceFolderButton.ForeColor = SystemColors.Control;
            browseSourceFolderButton.Image = Resources.folder_publisher;
            browseSourceFolderButton.Location = new Point(274, 46);
            browseSourceFolderButton.Name = "browseSourceFolderButton";
            browseSourceFolderButton.Size = new Size(31, 31);
            browseSourceFolderButton.TabIndex = 4;
            browseSourceFolderButton.UseVisualStyleBackColor = true;
            browseSourceFolderButton.Click += new EventHandler(browseSourceFolderButton_Click);
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(checkBox3);
            groupBox2.Controls.Add(checkBox2);
            groupBox2.Enabled = false;
            groupBox2.Location = new Point(5, 281);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(335, 90);
            groupBox2.TabIndex = 8;
            groupBox2.TabStop = false;
            groupBox2.Text = "Publisher Monitor";
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Checked = true;
            checkBox3.CheckState = CheckState.Checked;
            checkBox3.Enabled = false;
            checkBox3.Location = new Point(21, 54);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new Size(183, 17);
            checkBox3.TabIndex = 10;
            checkBox3.Text = "Minimize to system tray on startup";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Enabled = false;
            checkBox2.Location = new Point(21, 31);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(229, 17);
            checkBox2.TabIndex = 9;
            checkBox2.Text = "Start Monitor with Operation System startup";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "Publisher Core|PubCore.exe";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(btnImpPropApp);
            groupBox3.Location = new Point(6, 214);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(335, 61);
            groupBox3.TabIndex = 12;
            groupBox3.TabStop = false;
            groupBox3.Text = "Publisher Importers Properties";
            // 
            // btnImpPropApp
            // 
            btnImpPropApp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnImpPropApp.Location = new Point(20, 23);
            btnImpPropApp.Name = "btnImpPropApp";
            btnImpPropApp.Size = new Size(296, 26);
            btnImpPropApp.TabIndex = 13;
            btnImpPropApp.Text = "Launch Importers Properties Application";
            btnImpPropApp.UseVisualStyleBackColor = true;
            btnImpPropApp.Click += new EventHandler(btnImpPropApp_Click);
            // 
            // groupBox4
            // 
            groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(label5);
            groupBox4.Controls.Add(addressARMServerTextBox);
            groupBox4.Location = new Point(5, 377);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(335, 75);
            groupBox4.TabIndex = 11;
            groupBox4.TabStop = false;
            groupBox4.Text = "Importer Update";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 27);
            label5.Name = "label5";
            label5.Size = new Size(106, 13);
            label5.TabIndex = 4;
            label5.Text = "ARM Server Address";
            // 
            // addressARMServerTextBox
            // 
            addressARMServerTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            addressARMServerTextBox.Location = new Point(22, 43);
            addressARMServerTextBox.Name = "addressARMServerTextBox";
            addressARMServerTextBox.Size = new Size(280, 20);
            addressARMServerTextBox.TabIndex = 5;
            // 
            // SettingsForm
            // 
            AcceptButton = Ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new Size(350, 500);
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(Cancel);
            Controls.Add(Ok);
            DoubleBuffered = true;
            MaximizeBox = false;
            MaximumSize = new Size(366, 538);
            MinimizeBox = false;
            MinimumSize = new Size(366, 538);
            Name = "SettingsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)cleanupDaysPeriod).EndInit();
            ((ISupportInitialize)numConcurrent).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
