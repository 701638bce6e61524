/*
 * Integration tests for the sentinel service. Each test builds a fresh database with short
 * heartbeat and live-cycle intervals and registers watch jobs through SentinelDBManager. It then
 * runs the sentinel, and for publishing also the publisher, as separate processes, inside a
 * separate app domain, or as a bare core object. Files are written into the watched folders, and
 * the database is polled until counts settle before asserting. No state is shared between tests:
 * each makes its own database and temp folders, and kills or stops what it started in a finally
 * block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.sentinelService;
using pellenix.publisher.service;
using pellenix.publisher.service.system;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Runs the service in its own app domain with the service copy's config, as the service control
    /// manager would: OnStart, OnCustomCommand, OnStop.
    /// </summary>
    public class SentinelServiceHost : MarshalByRefObject
    {
        /// <summary>
        /// Created when the host is constructed inside the service's app domain, so the service
        /// reads that domain's copied config.
        /// </summary>
        readonly CENTROSentinelService m_service = new CENTROSentinelService();

        /// <summary>
        /// Invokes a non-public instance method of the service by reflection, the way the service
        /// control manager would reach it. An exception thrown inside arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        void Call(string name, params object[] args)
        {
            typeof(CENTROSentinelService).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_service, args);
        }

        /// <summary>
        /// The cast to object passes the empty array as OnStart's single string[] argument instead
        /// of expanding it as the params array.
        /// </summary>
        public void Start() { Call("OnStart", (object)new string[0]); }
        public void Command(int command) { Call("OnCustomCommand", command); }
        public void Stop() { Call("OnStop"); }
    }

    /// <summary>pellenix.publisher.sentinelService CENTROSentinelService.exe with the sentinel tables of pellenix.publisher's SentinelDBManager; pellenix.publisher.service publishes.</summary>
    public class SentinelTests
    {
        static readonly string SentinelExe = Programs.Exe("pellenix.publisher.sentinelService", "CENTROSentinelService.exe");

        /// <summary>The sentinel tables of the test database (the services read theirs from their configs).</summary>
        class Db : SentinelDBManager
        {
            /// <summary>
            /// Sets the inherited connection string directly, so this manager talks to the test
            /// database.
            /// </summary>
            public Db(string connectionString) { m_connectionString = connectionString; }
        }

        class Queue : QueueDBAccess
        {
            public Queue(string connectionString) : base(connectionString) { }
            /// <summary>
            /// Sets both intervals through the base class's setters on the queue side.
            /// </summary>
            public void Intervals(short heartbeat, short liveCycle)
            {
                SetSessionHeartbeatInterval(heartbeat);
                SetLiveCycleInterval(liveCycle);
            }
        }

        /// <summary>
        /// Makes a temp folder holding each named file with the default text; subfolders in a name
        /// are created by Write.
        /// </summary>
        static string Folder(params string[] files)
        {
            string folder = Programs.TempFolder();
            foreach (string file in files)
                Write(Path.Combine(folder, file));
            return folder;
        }

        /// <summary>
        /// Writes to a .tmp file and then moves it into place, so a watcher never sees a
        /// half-written file under the final name. The delete comes first because File.Move fails
        /// when the target exists. The default text is a minimal STL solid.
        /// </summary>
        static void Write(string path, string text = "solid part facet normal 0 0 1 endfacet endsolid")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path + ".tmp", text);
            File.Delete(path);
            File.Move(path + ".tmp", path);
        }

        /// <summary>
        /// Every job includes *.stl and excludes skip*, and is named after the source folder's last
        /// component. A non-positive id fails the test with the manager's LastError as the message.
        /// </summary>
        static long AddJob(Db db, string source, string destination, long interval, bool existing, bool subFolders, PriorityValue priority = PriorityValue.Normal)
        {
            var settings = new SettingsMaker();
            settings.Basic.Source = source;
            settings.Basic.Destination = destination;
            settings.Basic.Interval = interval;
            settings.Basic.ProcessExistingFiles = existing;
            settings.Basic.IncludeSubFolders = subFolders;
            settings.Basic.FileInclude = "*.stl";
            settings.Basic.FileExclude = "skip*";
            settings.Basic.Priority = priority;
            long id = db.AddSentinelJob(new SentinelJob(Path.GetFileName(source), settings, SentinelJobStatus.Active));
            Assert.True(id > 0, db.LastError);
            return id;
        }

        /// <summary>
        /// Polls every 200 ms for up to seconds*5 tries, so the default 60 gives 300 tries, about
        /// 60 s. On timeout it returns quietly, and the assertions that follow report the failure.
        /// </summary>
        static void WaitFor(Func<bool> done, int seconds = 60)
        {
            for (int i = 0; i < seconds * 5 && !done(); i++)
                Thread.Sleep(200);
        }

        /// <summary>
        /// Heartbeat 2 and live cycle 1 are set both through the queue and in the SentinelService
        /// table, so both services cycle quickly.
        /// </summary>
        static string Fresh()
        {
            string db = Database.CreateFresh();
            new Queue(db).Intervals(2, 1);
            Database.Execute(db, "UPDATE [SentinelService] SET [HEARTBEAT_INTERVAL] = 2, [LIVECYCLE_INTERVAL] = 1");
            return db;
        }

        [Fact]
        public void ServiceQueuesWatchedFilesThatThePublisherPublishes()
        {
            string db = Fresh();
            var sentinel = new Db(db);
            // Points the publisher at the stub PubCore executable.
            Assert.True(new QueueManager(db).SetPubCoreFilePath(Programs.Exe(Path.Combine("stubs", "PubCore"), "PubCore.exe")));

            // live job: existing files too, subfolders, filter *.stl without skip*, high priority;
            // bad.stl fails to publish (a folder stands where its destination file goes)
            string live = Folder("pre.stl", "readme.txt", "skip.stl", "bad.stl"), liveOut = Programs.TempFolder();
            // A directory named like bad.stl's output file blocks that path, so publishing bad.stl
            // fails.
            Directory.CreateDirectory(Path.Combine(liveOut, "bad.stl.3D"));
            long liveJob = AddJob(sentinel, live, liveOut, 0, true, true, PriorityValue.High);
            // polling job: only files written after it was made, no subfolders
            string polled = Folder("old.stl"), polledOut = Programs.TempFolder();
            // Separates old.stl's write time from the polled job's creation, because that job only
            // takes files written after it was made.
            Thread.Sleep(100);
            long polledJob = AddJob(sentinel, polled, polledOut, 2, false, false);

            // Each executable is copied with a config pointing at this database and run as a
            // console app.
            Process publisher = Programs.StartAsApp(Programs.CopyWithDatabase(Programs.Exe("pellenix.publisher.service", "CENTROPublisherService.exe"), db));
            Process service = Programs.StartAsApp(Programs.CopyWithDatabase(SentinelExe, db));
            try
            {
                // Waiting for the first success lets the live job's initial scan run before any
                // new files appear.
                WaitFor(() => sentinel.GetSuccesfullPublishedCount(liveJob) >= 1);
                Write(Path.Combine(live, "new.stl"));
                Write(Path.Combine(live, "sub", "deep.stl"));
                Write(Path.Combine(polled, "sub", "new.stl"));
                // Rewriting old.stl after the job exists makes it new for the polled job.
                // polled/sub/new.stl is ignored because that job excludes subfolders.
                Write(Path.Combine(polled, "old.stl"), "solid changed endsolid");
                WaitFor(() => sentinel.GetSuccesfullPublishedCount(liveJob) >= 3 && sentinel.GetFailedPublishedCount(liveJob) >= 1
                    && sentinel.GetSuccesfullPublishedCount(polledJob) >= 1);
                // The extra wait lets any unexpected publishes arrive, so the exact counts below
                // mean something.
                Thread.Sleep(3000);

                // readme.txt fails the *.stl filter and skip.stl matches the exclude, leaving four
                // sources.
                Assert.Equal(new[] { "bad.stl", "deep.stl", "new.stl", "pre.stl" },
                    sentinel.GetPublishedResults(0, 10, liveJob).Select(r => Path.GetFileName(r.Elements.SOURCE_FILE_NAME)).OrderBy(n => n));
                Assert.All(sentinel.GetSuccesfullPublishedResults(0, 10, -1), r => Assert.Contains("success=\"true\"", r.RESULT_XML));
                PublishedResult failed = sentinel.GetFailedPublishedResults(0, 10, -1).Single();
                Assert.Equal("bad.stl", Path.GetFileName(failed.Elements.SOURCE_FILE_NAME));
                Assert.Contains("success=\"false\"", failed.RESULT_XML);
                Assert.True(File.Exists(Path.Combine(liveOut, "sub", "deep.stl.3D")));
                // GetFiles lists files only, so the bad.stl.3D directory and the sub folder are
                // not counted.
                Assert.Equal(new[] { "new.stl.3D", "pre.stl.3D" }, Directory.GetFiles(liveOut).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "old.stl.3D" }, Directory.GetFileSystemEntries(polledOut).Select(Path.GetFileName));
                Assert.Equal(1L, sentinel.GetSuccesfullPublishedCount(polledJob));
                Assert.Equal(10000, Convert.ToInt32(Database.Scalar(db, "SELECT MIN([PRIORITY]) FROM [PubQueue] WHERE [APPLICATION_ID] = 'Sentinel' AND [EXTERNAL_ID] = " + liveJob)));

                SentinelJob job = sentinel.GetSentinelJobById(liveJob);
                // Three successes (pre, new, deep), one failure (bad), nothing pending, four
                // queued in all.
                Assert.Equal((3L, 1L, 0L, 4L), (job.SuccessCount, job.FailCount, job.PendingPublishingCount, job.NthCurrentPubJob));
                SentinelServiceStatus status = sentinel.Status;
                Assert.True(status.IsAlive);
                // Five published is four from the live job plus one from the polled job. Four
                // successes is three plus one. There are two sentinel jobs.
                Assert.Equal((5L, 4L, 2L), (status.PublishedCount, status.PublishedSuccessCount, status.SentinelCount));
            }
            finally
            {
                service.Kill();
                publisher.Kill();
            }
        }

        [Fact]
        public void CustomCommandsReloadJobsAndCheckPaths()
        {
            string db = Fresh();
            var sentinel = new Db(db);
            string folderA = Folder("a.stl"), folderB = Folder("b.stl");
            long jobA = AddJob(sentinel, folderA, Programs.TempFolder(), 0, true, false);

            string exe = Programs.CopyWithDatabase(SentinelExe, db);
            // The domain's base directory and config are the copied executable's, so the service
            // reads the test database's connection string.
            AppDomain domain = AppDomain.CreateDomain("sentinel", null, new AppDomainSetup
            { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" });
            // The test assembly is copied next to the executable so the new domain can load
            // SentinelServiceHost. Since the host derives from MarshalByRefObject, the returned
            // object is a proxy into that domain.
            File.Copy(typeof(SentinelTests).Assembly.Location, Path.Combine(Path.GetDirectoryName(exe), "Backend.Tests.dll"));
            var host = (SentinelServiceHost)domain.CreateInstanceAndUnwrap("Backend.Tests", typeof(SentinelServiceHost).FullName);
            // NthCurrentPubJob counts the queue jobs made for a sentinel job so far.
            Func<long, long> queued = id => sentinel.GetSentinelJobById(id).NthCurrentPubJob;
            host.Start();
            try
            {
                WaitFor(() => queued(jobA) == 1);
                long jobB = AddJob(sentinel, folderB, Programs.TempFolder(), 0, true, false);
                // A job added after start is not picked up on its own; only CmdJobListUpdated
                // makes the service reload the list.
                Thread.Sleep(3000);
                Assert.Equal(0, queued(jobB));
                host.Command((int)SentinelServiceCore.CustomCMD.CmdJobListUpdated);
                WaitFor(() => queued(jobB) == 1);
                Assert.Equal(1, queued(jobB));

                int there = sentinel.AddChekedPath(folderA), missing = sentinel.AddChekedPath(folderA + "-missing");
                // The assertions follow without waiting, so this relies on the checked paths
                // having been processed by the time the command returns.
                host.Command((int)SentinelExecuteNotificationEventType.sentinelSETTINGS);
                ChekedPathStatus state = ChekedPathStatus.CPS_NOT_PROCESSED;
                bool exists = false;
                Assert.True(sentinel.GetCheckedPathStatus(there, ref state, ref exists));
                Assert.Equal((ChekedPathStatus.CPS_PROCESSED, true), (state, exists));
                Assert.True(sentinel.GetCheckedPathStatus(missing, ref state, ref exists));
                Assert.Equal((ChekedPathStatus.CPS_PROCESSED, false), (state, exists));

                // zero intervals in the database keep the current ones: live cycles and heartbeats go on
                Database.Execute(db, "UPDATE [SentinelService] SET [HEARTBEAT_INTERVAL] = 0, [LIVECYCLE_INTERVAL] = 0");
                // restarted with its processed files: a.stl is queued again; the deleted job is gone
                Assert.True(sentinel.RestartSentinelJob(jobA, true));
                Assert.True(sentinel.DeleteSentinelJob(jobB));
                host.Command((int)SentinelServiceCore.CustomCMD.CmdJobListUpdated);
                WaitFor(() => queued(jobA) == 2);
                // A file written into the deleted job's folder must produce no queue row.
                Write(Path.Combine(folderB, "b2.stl"));
                Thread.Sleep(3000);
                Assert.Equal(2, queued(jobA));
                Assert.Null(sentinel.GetSentinelJobById(jobB));
                Assert.Equal(0, Convert.ToInt32(Database.Scalar(db, "SELECT COUNT(*) FROM [PubQueue] WHERE [JOB_XML] LIKE '%b2.stl%'")));
                // Three sentinel rows: a.stl twice and b.stl once.
                Assert.Equal(3, Convert.ToInt32(Database.Scalar(db, "SELECT COUNT(*) FROM [PubQueue] WHERE [APPLICATION_ID] = 'Sentinel'")));
                // heartbeats every 2 s keep the service alive past its 5 s window (interval 0)
                Assert.True(sentinel.Status.IsAlive);
            }
            finally
            {
                host.Stop();
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void StopAfterAFailedStartEndsTheConsoleRun()
        {
            // the tests' config has no publisher_queue connection string, so the core starts no cycles
            var stopped = new AutoResetEvent(false);
            // Start is given the event, and Stop signals it even though no cycles started.
            // WaitOne(0) checks the event without blocking.
            var core = new SentinelServiceCore();
            core.Start(stopped);
            core.Stop();
            Assert.True(stopped.WaitOne(0));
        }

        [Fact]
        public void HelpAndInstallSwitches()
        {
            // Runs the executable under mono with input closed at once, so any prompt reads end of
            // input. It returns the exit code together with stdout followed by stderr.
            Func<string, (int, string)> run = arguments =>
            {
                var process = Process.Start(new ProcessStartInfo("mono", "\"" + SentinelExe + "\" " + arguments)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true });
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            };
            var help = run("-help");
            Assert.Equal(0, help.Item1);
            Assert.Contains("-startasapp: starting PubSentinelService as console application", help.Item2);
            // no service manager here: Mono's installer classes register nothing, so the service stays uninstalled
            Assert.Equal(1, run("-install").Item1);
            Assert.Equal(1, run("-uninstall").Item1);
            // With no arguments, the uninstalled service reports that it is not installed.
            Assert.Contains("service is not installed", run("").Item2);
        }
    }
}
