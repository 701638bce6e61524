/*
 * Drives the publisher service monitor's forms against fresh test databases, calling their private
 * event handlers through reflection on a UI thread. The status test starts a service session,
 * queues jobs and ages the heartbeat, then checks the status labels. The settings test stores
 * values through QueueManager and the exe configuration and reads them back into new forms. The
 * importer test serves zipped importers from a separate server process and runs the download
 * dialog in its own application domain, because that is where its UpdaterAddress setting can be
 * changed. Message boxes are closed by a timer that records what they said, so the forms never
 * block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using pellenix.publisher.service;
using pellenix.publisher.service.system;
using PubServiceMonitor;
using PubServiceMonitor.source.dialogs;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Service monitor (PubServiceMonitor) through its forms, on a display: DISPLAY as set (.ci/run starts Xvfb :99),
    /// else an Xvfb started here.
    /// </summary>
    public class MonitorTests
    {
        [Fact]
        public void MainWindowShowsServiceStatusAndRefreshes()
        {
            // The fresh database has the updater's scripts applied. The session started next
            // writes a current heartbeat, so the monitor reports the service as alive.
            string cs = Database.CreateFresh();
            var queue = new QueueManager(cs);
            new ServiceSession(cs).Start();
            queue.AddJob(new XDocument(new XElement("job")), "Sentinel");
            queue.AddJob(new XDocument(new XElement("job")), "Sentinel");
            Programs.OnUiThread(() =>
            {
                using (var monitor = new MonitorForm(queue))
                {
                    monitor.Show();
                    // Two queued jobs with none in progress show as total 2, queued 2 and in
                    // progress 0.
                    Assert.Equal(new[] { "Alive", "2", "2", "0" }, new[] { "stateValue", "totalValue", "queueValue", "inProgressValue" }.Select(n => Text(monitor, n)));
                    // Moving the heartbeat far into the past and calling the refresh timer handler
                    // directly makes the state label read "Not Available" without waiting for the
                    // timer.
                    Database.Execute(cs, "UPDATE [PubSession] SET [HEARTBEAT] = '2000-01-01 00:00:00'");
                    Call(monitor, "refreshTimer_Tick");
                    Assert.Equal("Not Available", Text(monitor, "stateValue"));
                }
            });
        }

        [Fact]
        public void SettingsOkWritesThroughQueueManagerAndConfigAndReadsBack()
        {
            var queue = new QueueManager(Database.CreateFresh());
            string dir = Programs.TempFolder();
            string pubCore = Path.Combine(dir, "PubCore.exe");
            File.WriteAllText(pubCore, "");
            File.WriteAllText(Path.Combine(dir, "Other.exe"), "");
            // Both values are stored outside the ranges the settings form allows, which the
            // assertions below check against the form's controls.
            Assert.True(queue.SetCountConcurrentPublishingProcess(Environment.ProcessorCount + 1));
            Assert.True(queue.SetCleanupTime(365));
            string address = "http://127.0.0.1:8790/" + Guid.NewGuid().ToString("N");
            Programs.OnUiThread(() =>
            {
                using (var monitor = new MonitorForm(queue))
                using (var settings = new SettingsForm(queue, monitor))
                {
                    var concurrent = Programs.Field<NumericUpDown>(settings, "numConcurrent");
                    // a stored count above the CPU count shows as 1
                    Assert.Equal(new decimal[] { 1, Environment.ProcessorCount, 1 }, new[] { concurrent.Minimum, concurrent.Maximum, concurrent.Value });
                    // a stored cleanup period above the control's 100 days shows as it is
                    Assert.Equal(365m, Programs.Field<NumericUpDown>(settings, "cleanupDaysPeriod").Value);

                    // Message boxes the form shows during validation are closed automatically and
                    // collected here, so they can be counted.
                    var messages = DismissMessageBoxes();
                    var path = Programs.Field<TextBox>(settings, "sourceFolderTextBox");
                    // A file with the wrong name and a PubCore.exe in a folder that does not exist
                    // are both rejected. Each one clears the text box and shows one message, which
                    // is where the count of 2 comes from.
                    foreach (string wrong in new[] { Path.Combine(dir, "Other.exe"), Path.Combine(dir, "none", "PubCore.exe") })
                    {
                        path.Text = wrong;
                        Call(settings, "sourceFolderTextBox_Leave");
                        Assert.Equal("", path.Text);
                    }
                    // The correct PubCore.exe path is kept and shows no message, so the count
                    // stays at 2.
                    path.Text = pubCore;
                    Call(settings, "sourceFolderTextBox_Leave");
                    Assert.Equal(2, messages.Count);

                    concurrent.Value = Environment.ProcessorCount;
                    Programs.Field<NumericUpDown>(settings, "cleanupDaysPeriod").Value = 7;
                    Programs.Field<CheckBox>(settings, "autoDeployImporter").Checked = true;
                    Programs.Field<TextBox>(settings, "addressARMServerTextBox").Text = address;
                    // Saving through the OK handler must not raise a validation message either.
                    Call(settings, "btnOk_Click");
                    Assert.Equal(2, messages.Count);
                }

                string storedPath; int count, days; bool autoDeploy;
                // Uses & instead of && so that all four getters run and fill their out values even
                // if an earlier one returns false.
                Assert.True(queue.GetPubCoreFilePath(out storedPath) & queue.GetCountConcurrentPublishingProcess(out count)
                    & queue.GetCleanupTime(out days) & queue.GetAutoDeployImporters(out autoDeploy));
                Assert.Equal((pubCore, Environment.ProcessorCount, 7, true), (storedPath, count, days, autoDeploy));
                Assert.Equal(address, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["UpdaterAddress"].Value);

                // Forms built again read the stored values, which shows that OK wrote them through
                // to the database.
                using (var monitor = new MonitorForm(queue))
                using (var settings = new SettingsForm(queue, monitor))
                {
                    // (the address shows from the file only in a new run: Mono does not reload appSettings)
                    Assert.Equal((pubCore, (decimal)Environment.ProcessorCount, 7m, true),
                        (Programs.Field<TextBox>(settings, "sourceFolderTextBox").Text, Programs.Field<NumericUpDown>(settings, "numConcurrent").Value,
                         Programs.Field<NumericUpDown>(settings, "cleanupDaysPeriod").Value, Programs.Field<CheckBox>(settings, "autoDeployImporter").Checked));
                }
            });
        }

        [Fact]
        public void ImportersNewAndUpdatedAreListedDownloadedAndInstalled()
        {
            string served = Programs.TempFolder(), pubCoreDir = Programs.TempFolder();
            // Alpha and Gamma are small single files. Beta is 300000 characters inside an
            // Importers subfolder, stored without compression, so that its extracted size can be
            // checked exactly.
            Zip(Path.Combine(served, "a.zip"), "a.dll", "A2");
            Zip(Path.Combine(served, "b.zip"), "Importers/b.dll", new string('B', 300000));
            Zip(Path.Combine(served, "c.zip"), "c.dll", "C1");
            // The served list, compared with the installed list below, gives one case of each
            // kind. Alpha is a newer build (2.0 over 1.0), so it is an update. Beta is not
            // installed, so it is new. Gamma has the same 1.5 build, so it is not listed. Delta's
            // build "2.x" cannot be read, so it is left out.
            new XElement("Importers",
                Importer("{A}", "Alpha", "2.0", "a.zip"), Importer("{B}", "Beta", "1.0", "b.zip"), Importer("{C}", "Gamma", "1.5", "c.zip"),
                Importer("{D}", "Delta", "2.x", "c.zip"))
                .Save(Path.Combine(served, "release.importers"));
            new XElement("Importers", Importer("{A}", "Alpha", "1.0", null), Importer("{C}", "Gamma", "1.5", null), Importer("{D}", "Delta", "1.0", null))
                .Save(Path.Combine(pubCoreDir, "PubCore.importers"));
            File.WriteAllText(Path.Combine(pubCoreDir, "PubCore.exe"), "");
            string cs = Database.CreateFresh();
            // The dialog finds PubCore.importers and the Importers folder next to the PubCore.exe
            // path stored here.
            Assert.True(new QueueManager(cs).SetPubCoreFilePath(Path.Combine(pubCoreDir, "PubCore.exe")));

            int port = FreePort();
            using (Process server = StartImporterServer(served, port))
            {
                // Mono reads appSettings once per application domain (RefreshSection does not reload it), so the
                // dialog runs in a domain of its own whose config file names the stand-in server.
                string config = Path.Combine(served, "monitor.config");
                new XElement("configuration", new XElement("appSettings", new XElement("add", new XAttribute("key", "UpdaterAddress"),
                    new XAttribute("value", "http://127.0.0.1:" + port + "/importers")))).Save(config);
                // The new domain shares this domain's base directory, so it loads the same
                // assemblies, but it reads its appSettings from monitor.config.
                AppDomain domain = AppDomain.CreateDomain("importers", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                try
                {
                    // The connection string crosses into the other domain as domain data, because
                    // DoCallBack takes a static method with no arguments.
                    domain.SetData("queue", cs);
                    domain.DoCallBack(InstallCheckedImporter);
                }
                finally
                {
                    // In finally, so the domain is unloaded and the server process killed even
                    // when the dialog's assertions fail.
                    AppDomain.Unload(domain);
                    server.Kill();
                }
            }

            // Beta's file is extracted under its Importers path at full length.
            Assert.Equal(300000, new FileInfo(Path.Combine(pubCoreDir, "Importers", "b.dll")).Length);
            var installed = XDocument.Load(Path.Combine(pubCoreDir, "PubCore.importers")).Root.Elements("Importer")
                .Select(e => (string)e.Attribute("name") + " " + (string)e.Attribute("build"));
            // Only Beta was installed. It is added after the existing entries, and Alpha stays at
            // 1.0 because its update was not checked.
            Assert.Equal(new[] { "Alpha 1.0", "Gamma 1.5", "Delta 1.0", "Beta 1.0" }, installed);
        }

        /// <summary>Lists the importers in the dialog and installs the new one (Beta).</summary>
        static void InstallCheckedImporter()
        {
            // Runs inside the separate domain, so it rebuilds the QueueManager from the connection
            // string stored there with SetData.
            var queue = new QueueManager((string)AppDomain.CurrentDomain.GetData("queue"));
            Programs.OnUiThread(() =>
            {
                using (var dialog = new DownloadInstallForm(queue))
                {
                    var grid = Programs.Field<DataGridView>(dialog, "dataGridView");
                    var status = Programs.Field<Label>(dialog, "stCommonLabel");
                    // Columns 1 to 3 of each row hold the importer's name, build and status, and
                    // rows are joined with ";".
                    Func<string> rows = () => string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells[1].Value, r.Cells[2].Value, r.Cells[3].Value)));
                    var messages = DismissMessageBoxes();
                    dialog.Show();
                    // The status label starting with "Select Importers" marks the end of the
                    // check. On timeout, the collected messages and the label text are added to
                    // the failure message.
                    PumpUntil(() => status.Text.StartsWith("Select Importers"), 30, () => string.Join("|", messages) + status.Text);
                    Assert.Equal("Alpha,2.0,Update;Beta,1.0,New", rows());

                    var progress = new List<int>();
                    // Column 5 holds download and install progress, and each change to it is
                    // recorded in order.
                    grid.CellValueChanged += (s, e) => { if (e.ColumnIndex == 5) progress.Add((int)grid.Rows[e.RowIndex].Cells[5].Value); };
                    // Ticks the checkbox in the first column of row 1, which is Beta according to
                    // the listing above.
                    grid.Rows[1].Cells[0].Value = true;
                    Call(dialog, "BtnDownload_Click");
                    PumpUntil(() => progress.Contains(100) && status.Text.StartsWith("Select Importers"), 60, () => string.Join("|", messages) + status.Text + string.Join(",", progress));
                    Assert.Equal("Alpha,2.0,Update", rows());
                    // Progress starts at 0, ends with 80, 85 and 100, and never goes down in
                    // between.
                    Assert.Equal(0, progress[0]);
                    Assert.Equal(new[] { 80, 85, 100 }, progress.Skip(progress.Count - 3));
                    Assert.Equal(progress.OrderBy(p => p), progress);
                    // an unreadable build is reported (on each check) and its importer left out
                    Assert.Equal(2, messages.Count(m => m.Contains("Build number [2.x] of available importer Delta is invalid.")));
                }
            });
        }

        /// <summary>A session as the publisher service starts it (heartbeat now).</summary>
        class ServiceSession : QueueDBAccess
        {
            /// <summary>
            /// Wraps the session start, which sets the heartbeat to now, the way the publisher
            /// service starts its session.
            /// </summary>
            public ServiceSession(string connectionString) : base(connectionString) { }
            public void Start() { Assert.True(InitializeSessionInDB()); }
        }

        static XElement Importer(string clsid, string name, string build, string file)
        {
            // A null file adds no attribute, because XElement skips null content. This is how the
            // installed list is written without file names.
            return new XElement("Importer", new XAttribute("clsid", clsid), new XAttribute("name", name), new XAttribute("build", build),
                file == null ? null : new XAttribute("file", file), new XAttribute("installParameters", "/mode={0} /dir={1}"),
                new XElement("Description", name + " importer. Reads files."));
        }

        static void Zip(string path, string entry, string content)
        {
            using (var archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry(entry, CompressionLevel.NoCompression).Open()))
                writer.Write(content);
        }

        static int FreePort()
        {
            // Binding to port 0 makes the system choose a free port. The listener is stopped so
            // that the server process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static Process StartImporterServer(string folder, int port)
        {
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + Programs.Exe(Path.Combine("stubs", "ImporterServer"), "ImporterServer.exe") + "\" \"" + folder + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The first output line is read before returning, so the server is listening before
            // the dialog connects.
            Assert.StartsWith("Listening on", process.StandardOutput.ReadLine());
            // The rest of the output is read in the background, so a full pipe cannot block the
            // server.
            process.StandardOutput.ReadToEndAsync();
            return process;
        }

        static void PumpUntil(Func<bool> done, int seconds, Func<string> state = null)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "timed out " + (state == null ? "" : state()));
                // DoEvents runs queued messages on this thread, so the form's timers, progress
                // updates and the message box closing timer can act while the loop waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Closes each message box the form code shows; gives their captions as they come.</summary>
        static List<string> DismissMessageBoxes()
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on the thread that pumps messages, so it closes boxes
            // only while that thread runs a message loop or DoEvents.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Message boxes are found as open forms whose type name contains "MessageBox".
                // Each caption is recorded together with the values of the box's private string
                // fields, which is where the message text comes from.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.Visible).ToList())
                {
                    captions.Add(box.Text + ": " + string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                    box.Close();
                }
            };
            timer.Start();
            return captions;
        }

        static string Text(Control form, string name)
        {
            // Searches child controls at every depth. Single fails the test unless exactly one
            // control has that name.
            return form.Controls.Find(name, true).Single().Text;
        }

        static void Call(object form, string handler)
        {
            // Invokes a private instance handler with a null sender and EventArgs.Empty, as if the
            // control had raised the event.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }
    }
}
