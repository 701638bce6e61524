/*
 * Drives the sentinel back end the way the UI page handlers do, through a SentinelUIHost running
 * in its own app domain whose configuration names a fresh test database as publisher_queue. Each
 * database test builds that domain with Host and makes input folders holding one .stl file with
 * Folder. It then adds jobs, republishes a source and clears queues through the host. Results are
 * checked through the host's counts and by reading the SentinelResults status column with
 * Database.Scalar. Calls cross the domain boundary through a proxy, since the host derives from
 * MarshalByRefObject. The last two tests check importer option parsing and a plugin with only a
 * class attribute, with no database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.service;
using PubSentinelUI.Pages;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The back-end path of PubSentinelUI's handlers, in an app domain whose config holds publisher_queue as
    /// PubSentinelUI.exe.config does (the pages and SentinelJob build their own SentinelDBManager from it).
    /// The pages themselves are WPF and can't be built under Mono, so each method makes the handler's calls.
    /// </summary>
    public class SentinelUIHost : MarshalByRefObject
    {
        /// <summary>
        /// Read in the domain the host lives in, so it yields the database string Host wrote into
        /// that domain's config file, not the test runner's configuration.
        /// </summary>
        static string Queue { get { return ConfigurationManager.ConnectionStrings["publisher_queue"].ConnectionString; } }

        /// <summary>JobEdit.SaveExecuted for a new job: JobSettings -> ApplySettingMakerData -> AddSentinelJob.</summary>
        public long AddJob(string name, string source, string destination)
        {
            JobSettings settings = new JobSettings(new QueueManager(Queue));
            settings.BasicSettings.Name = name;
            settings.BasicSettings.InputFolder = source;
            settings.BasicSettings.OutputFolder = destination;
            settings.BasicSettings.IncludeFileFilter = "*.stl";
            settings.BasicSettings.Priority = PriorityValue.High;
            settings.AdvanceSettings.HasTimeLimit = true;
            settings.AdvanceSettings.TimeLimit = 2;
            // An incomplete configuration throws with CheckResultMsg, so a failing test shows the
            // validation reason instead of storing a partial job.
            if (!settings.IsComplete)
                throw new InvalidOperationException(settings.CheckResultMsg);
            var job = new SentinelJob(settings.BasicSettings.Name, settings.ApplySettingMakerData(), 0) { JobStatus = settings.Status, JobId = settings.JobID };
            // The id returned by AddSentinelJob replaces the JobID copied from the settings; the
            // tests expect it to be above zero.
            job.JobId = new SentinelDBManager().AddSentinelJob(job);
            return job.JobId;
        }

        /// <summary>JobEdit opened on the stored job (JobSettings(queue, job)): what its Basic/Advanced tabs show.</summary>
        public string ReadBack(long jobId)
        {
            // The editor's settings are rebuilt from the stored job, so the returned string shows
            // what survived the trip through the database.
            JobSettings settings = new JobSettings(new QueueManager(Queue), new SentinelDBManager().GetSentinelJobById(jobId));
            // Fields are joined with "|" in a fixed order; the first test expects
            // "parts|<source>|*.stl|High|True|2|Active", where Active is the status of a newly
            // added job.
            return string.Join("|", settings.BasicSettings.Name, settings.BasicSettings.InputFolder, settings.BasicSettings.IncludeFileFilter,
                settings.BasicSettings.Priority, settings.AdvanceSettings.HasTimeLimit, settings.AdvanceSettings.TimeLimit, settings.Status);
        }

        /// <summary>ResultsUIPage.PublishSelected's task for a result of the job with this source file.</summary>
        public long Republish(long jobId, string source)
        {
            SentinelDBManager db = new SentinelDBManager();
            SentinelJob job = db.GetSentinelJobById(jobId);
            SentinelPubJobRequest publishingJob = job.GetPublishingJob(source, false);
            // The request is tagged with "Sentinel" and the job id, the same pair Waiting and
            // ClearQueue filter on.
            long queueId = new QueueManager(Queue).AddJob(publishingJob.XML, "Sentinel", jobId);
            // The three counters are raised before the result row is written; Pending later reads
            // back the pending counter raised here.
            db.IncrementLastPubCountInDb(jobId);
            db.IncrementPendingPubCountInDb(jobId);
            db.IncrementNthCurrentPubJobInDb(jobId);
            // The result row gets status 2 when the queue returned an id and 5 when AddJob
            // returned -1; the republish test expects 2.
            db.ReflectPublishJobInDb(queueId, jobId, publishingJob.PublishingElementId, (short)(queueId != -1 ? 2 : 5));
            return queueId;
        }

        /// <summary>QueueUIPage.ClearQueue's worker for a job (JobQueue) or every job (-1, GlobalQueue).</summary>
        public long[] ClearQueue(long jobId)
        {
            // The empty list is replaced by the out argument; CancelElements runs only when
            // ClearQueue reports success.
            IEnumerable<long> failedPublished = new List<long>();
            if (new QueueManager(Queue).ClearQueue(out failedPublished, "Sentinel", jobId))
                new SentinelDBManager().CancelElements(failedPublished);
            return failedPublished.ToArray();
        }

        /// <summary>
        /// Counts only queue requests tagged "Sentinel" for this job id.
        /// </summary>
        public long Waiting(long jobId) { return new QueueManager(Queue).GetWaitingRequestsCount("Sentinel", jobId); }

        /// <summary>
        /// Read from the stored job, so it reflects the counter Republish raised and whatever
        /// clearing did to it.
        /// </summary>
        public long Pending(long jobId) { return new SentinelDBManager().GetSentinelJobById(jobId).PendingPublishingCount; }
    }

    public class SentinelUITests
    {
        /// <summary>
        /// Every call makes a new database and a new domain, so no test sees another test's jobs or
        /// queue.
        /// </summary>
        static SentinelUIHost Host(out string db)
        {
            db = Database.CreateFresh();
            string folder = Programs.TempFolder();
            string config = Path.Combine(folder, "PubSentinelUI.exe.config");
            File.WriteAllText(config, "<configuration><connectionStrings><add name=\"publisher_queue\" connectionString=\"" + db
                + "\" /></connectionStrings></configuration>");
            // The GUID suffix keeps domain names distinct; ApplicationBase lets the domain load
            // the test's assemblies, and ConfigurationFile points ConfigurationManager at the file
            // just written.
            AppDomain domain = AppDomain.CreateDomain("sentinel-ui-" + Guid.NewGuid().ToString("N"), null, new AppDomainSetup
            { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            return (SentinelUIHost)domain.CreateInstanceAndUnwrap(typeof(SentinelUIHost).Assembly.FullName, typeof(SentinelUIHost).FullName);
        }

        static string Folder()
        {
            string folder = Programs.TempFolder();
            // A minimal ASCII STL body that matches the "*.stl" include filter AddJob sets.
            File.WriteAllText(Path.Combine(folder, "part.stl"), "solid part\nendsolid part\n");
            return folder;
        }

        [Fact]
        public void AddedJobIsStoredAndReadBackByTheEditor()
        {
            string db;
            SentinelUIHost host = Host(out db);
            string source = Folder();

            long id = host.AddJob("parts", source, Programs.TempFolder());

            Assert.True(id > 0);
            Assert.Equal("parts|" + source + "|*.stl|High|True|2|Active", host.ReadBack(id));
        }

        [Fact]
        public void RepublishQueuesTheSourceAndCountsItPending()
        {
            string db;
            SentinelUIHost host = Host(out db);
            string source = Folder();
            long id = host.AddJob("parts", source, Programs.TempFolder());

            // The full path of the file inside the job's input folder is passed as the source.
            long queueId = host.Republish(id, Path.Combine(source, "part.stl"));

            Assert.True(queueId > 0);
            Assert.Equal(1, host.Waiting(id));
            Assert.Equal(1, host.Pending(id));
            // The status is read straight from the database; 2 is the value Republish writes when
            // queuing succeeded.
            Assert.Equal(2L, Convert.ToInt64(Database.Scalar(db, "SELECT [REQUEST_STATUS] FROM [SentinelResults] WHERE [QUEUE_ID] = " + queueId)));
        }

        [Fact]
        public void ClearingAJobQueueCancelsItsRequestsOnly()
        {
            string db;
            SentinelUIHost host = Host(out db);
            string first = Folder(), second = Folder();
            long firstJob = host.AddJob("first", first, Programs.TempFolder());
            long secondJob = host.AddJob("second", second, Programs.TempFolder());
            long cleared = host.Republish(firstJob, Path.Combine(first, "part.stl"));
            host.Republish(secondJob, Path.Combine(second, "part.stl"));

            // Only the first job's request comes back in the failed list, which is what
            // CancelElements receives.
            Assert.Equal(new[] { cleared }, host.ClearQueue(firstJob));

            Assert.Equal(0, host.Waiting(firstJob));
            Assert.Equal(0, host.Pending(firstJob));
            // After cancelling, the test expects the result row's status to be 3.
            Assert.Equal(3L, Convert.ToInt64(Database.Scalar(db, "SELECT [REQUEST_STATUS] FROM [SentinelResults] WHERE [QUEUE_ID] = " + cleared)));
            // The second job's request is still queued, showing the clear was limited to one job
            // id.
            Assert.Equal(1, host.Waiting(secondJob));
        }

        [Fact]
        public void ImporterOptionsAreReadInTheImportersNamespace()
        {
            XNamespace ns = "http://www.pellenix.com/namespaces/importers";
            var xml = new XElement(ns + "importers", new XElement(ns + "importer", new XAttribute("displayName", "STEP"),
                new XElement(ns + "options", new XElement(ns + "option", new XAttribute("name", "units"), new XAttribute("type", "int"),
                    new XAttribute("value", "3"), new XElement(ns + "description", "Units of the model")))));

            var options = new ImporterOptions(xml.ToString());

            Assert.Equal("", options.Error);
            var option = Assert.Single(options.ImporterOptionsList);
            // The "3" attribute with type "int" is expected as a boxed int 3, compared together
            // with name and description as one tuple.
            Assert.Equal(("units", "Units of the model", (object)3), (option.Name, option.Description, option.Value));
        }

        [Fact]
        public void PluginWithoutAnAssemblyHasNoOptions()
        {
            // OutputOptions builds its converter from the class attribute alone
            var converter = new ActionData(new XElement("plugin", new XAttribute("class", "pellenix.publisher.plugins.Converters")));
            // Enabling the converter does not give it options when there is no assembly to load
            // them from.
            converter.IsEnabled = true;
            Assert.False(converter.HasOptions);
        }
    }
}
