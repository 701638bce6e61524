using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using pellenix.publisher.service;
using pellenix.publisher.service.system;
using pellenix.publisher.system;
using Xunit;

namespace Backend.Tests
{
    /// <summary>pellenix.publisher queue library, pellenix.publisher.service CENTROPublisherService.exe with the PubCore stand-in, pellenix.publisher.plugins plug-in.</summary>
    public class PublisherTests
    {
        static readonly string PubCore = Programs.Exe(Path.Combine("stubs", "PubCore"), "PubCore.exe");
        static readonly string ServiceExe = Programs.Exe("pellenix.publisher.service", "CENTROPublisherService.exe");

        /// <summary>Reaches the queue settings QueueManager has no setter for, and takes a job as the service does.</summary>
        class QueueAccess : QueueDBAccess
        {
            public QueueAccess(string connectionString) : base(connectionString) { }
            public void Intervals(short heartbeat, short liveCycle)
            {
                SetSessionHeartbeatInterval(heartbeat);
                SetLiveCycleInterval(liveCycle);
            }
            public long Take()
            {
                XDocument xml = null; string app = null; long external = -1;
                return GetJobFromDBQueue(ref xml, ref app, ref external);
            }
            public List<WaitingKillItem> KillItems()
            {
                List<WaitingKillItem> items;
                GetWaitingKillItems(out items);
                return items;
            }
        }

        static XDocument Job(string source, string destination)
        {
            var request = new PublishingJobRequest();
            request.SetSource(source);
            request.SetDestination(destination);
            return request.XML;
        }

        [Fact]
        public void ServicePublishesQueuedJobsAndRunsThePlugin()
        {
            string db = Database.CreateFresh();
            string folder = Programs.TempFolder();
            var manager = new QueueManager(db);
            Assert.True(manager.SetPubCoreFilePath(PubCore));
            new QueueAccess(db).Intervals(2, 1);

            // the plug-in's uploader (registry value) is a script writing down its arguments
            string uploader = Path.Combine(folder, "uploader.sh");
            File.WriteAllText(uploader, "#!/bin/sh\necho \"$@\" >> " + folder + "/uploader.txt\n");
            Process.Start("chmod", "+x " + uploader).WaitForExit();
            // (Mono's registry is written to disk on Flush; the service reads it from there)
            RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Pellenix");
            key.SetValue("ObnoLio.FileUploader.exe", uploader);
            key.SetValue("ObnoLioConnectionFile", folder + "/conns.xml");
            key.Flush();

            string source = Path.Combine(folder, "part.stl");
            File.WriteAllText(source, string.Concat(Enumerable.Repeat("solid part facet normal 0 0 1 ", 200)));
            var started = new ConcurrentBag<long>();
            var completed = new ConcurrentDictionary<long, PublishingServiceResult>();
            Process service = null;
            using (var supplier = new QueueSupplier(db, "Tests"))
            {
                supplier.PublishStart += (queue, jobId) => started.Add(jobId);
                supplier.PublishComplete += (queue, jobId, externalId, result) => completed[jobId] = result;
                long good = supplier.AddRequest(Job(source, source + ".3D"), 7);
                long missing = supplier.AddRequest(Job(Path.Combine(folder, "missing.stl"), Path.Combine(folder, "missing.3D")), 8);
                try
                {
                    service = Programs.StartAsApp(Programs.CopyWithDatabase(ServiceExe, db));
                    for (int i = 0; i < 600 && completed.Count < 2; i++)
                        Thread.Sleep(100);

                    Assert.True(completed[good].Result);
                    Assert.True(File.Exists(source + ".3D"));
                    Assert.True(completed[good].SourceSize > 0 && completed[good].DestinationSize > 0);
                    Assert.False(completed[missing].Result);
                    Assert.StartsWith("Cannot read the source file", completed[missing].ErrorDescription);
                    Assert.Contains(good, started);
                    Assert.Contains(missing, started);
                    Assert.Contains("-f " + source + " -s " + source + ".3D -c " + folder + "/conns.xml",
                        File.ReadAllLines(Path.Combine(folder, "uploader.txt")));

                    PubServiceStatus status = manager.Status;
                    Assert.Equal("Alive", status.RunningState);
                    Assert.Equal("1 (50%)", status.SuccessRate);

                    // an uploader that can't be started is a failed upload
                    key.SetValue("ObnoLio.FileUploader.exe", Path.Combine(folder, "missing.sh"));
                    var plugin = (IPublishingAction)Activator.CreateInstanceFrom(Path.Combine(Path.GetDirectoryName(ServiceExe),
                        "PubCorePlugin.ObnoLio.CentroConnectorV5.dll"), "pellenix.publisher.plugins.ObnoLioCentroConnectorV5").Unwrap();
                    PublishingResult none = null;
                    Assert.False(plugin.ExecutePostPublishing(new PublishingJob(Job(source, source + ".3D")), ref none));
                }
                finally
                {
                    key.DeleteValue("ObnoLio.FileUploader.exe");
                    key.DeleteValue("ObnoLioConnectionFile");
                    key.Flush();
                    if (service != null && !service.HasExited)
                        service.Kill();
                }
            }
            // each completed job is handed over once: a later supplier of the application gets none
            int late = 0;
            using (var later = new QueueSupplier(db, "Tests"))
            {
                later.PublishComplete += (queue, jobId, externalId, result) => late++;
                Thread.Sleep(3000);
            }
            Assert.Equal(0, late);
            Assert.False(manager.PubServiceAlive);
            Assert.Equal("Not Available", manager.Status.RunningState);
        }

        [Fact]
        public void ManagerListsKillsMovesAndClearsTheQueue()
        {
            string db = Database.CreateFresh();
            var manager = new QueueManager(db);
            long[] jobs = Enumerable.Range(1, 4).Select(i => manager.AddJob(Job("/parts/" + i + ".stl", "/out/" + i + ".3D"), "Tests", 100 + i)).ToArray();

            // the first job taken is in progress: it can only get a kill request
            Assert.Equal(jobs[0], new QueueAccess(db).Take());
            Assert.Equal(new[] { jobs[0] }, manager.GetInPublishingRequests().Keys);
            Assert.Equal("/parts/1.stl", manager.GetInPublishingRequests()[jobs[0]].Source);
            Assert.True(manager.KillRequest(jobs[0]));
            Assert.Equal(jobs[0], new QueueAccess(db).KillItems().Single().m_jobId);

            Assert.True(manager.KillRequest(jobs[1]));
            Assert.False(manager.KillRequest(9999));
            Assert.True(manager.MoveToTopRequest(jobs[3]));
            Assert.Equal(new[] { jobs[3], jobs[2] }, manager.GetWaitingRequests().Keys);
            Assert.Equal(2, manager.WaitingCount);

            IEnumerable<long> deleted;
            Assert.True(manager.ClearQueue(out deleted, "Tests"));
            Assert.Equal(new[] { jobs[2], jobs[3] }, deleted.OrderBy(id => id));
            Assert.Empty(manager.GetWaitingRequests());
            Assert.False(manager.PubServiceAlive);
        }

        [Fact]
        public void KillOfAJobInProgressEndsItsPublishingCoreAsFailed()
        {
            string db = Database.CreateFresh();
            var manager = new QueueManager(db);
            new QueueAccess(db).Intervals(2, 1);
            Assert.True(manager.SetPubCoreFilePath(PubCore));
            // the publishing core waits on its source, a named pipe nobody writes to
            string source = Path.Combine(Programs.TempFolder(), "slow.stl");
            Process.Start("mkfifo", source).WaitForExit();
            long job = manager.AddJob(Job(source, source + ".3D"), "Tests", 1);

            Process service = Programs.StartAsApp(Programs.CopyWithDatabase(ServiceExe, db));
            try
            {
                for (int i = 0; i < 300 && !manager.GetInPublishingRequests().ContainsKey(job); i++)
                    Thread.Sleep(100);
                Assert.True(manager.KillRequest(job));
                for (int i = 0; i < 300 && manager.GetPublishedItems("Tests", 0, 0).Count == 0; i++)
                    Thread.Sleep(100);

                QueueDBAccess.PublishedItemFromTable item = manager.GetPublishedItems("Tests", 0, 0).Single();
                Assert.Equal(job, item.m_jobId);
                Assert.False(item.m_result);
                Assert.Equal("The publishing job was killed", new PublishingServiceResult(job, item.m_jobResultXml).ErrorDescription);
                Assert.True(item.m_publishCompleteTime - item.m_publishStartTime < TimeSpan.FromSeconds(30));
                Assert.Empty(manager.GetWaitingKillItems());
            }
            finally
            {
                service.Kill();
            }
        }

        [Fact]
        public void HelpTextForUnknownSwitch()
        {
            string output;
            Assert.Equal(0, Programs.Run(ServiceExe, "-unknown", out output));
            Assert.Contains("Syntax: CENTROPublisherService [-?|-help] [-startasapp]", output);
        }
    }
}
