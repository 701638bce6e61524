// Stand-in for PubCore.exe, the publishing core (a CAD converter) the publisher service runs once
// per job; the real program can't be had here. Usage: PubCore.exe <job file> <result file>.
// It reads the job description (source, destination), writes the destination file (the source,
// GZip-compressed) and a result file in the format PublishingResult reads: success, source and
// destination sizes in MB, compression in %, times; for a source it can't read, success="false"
// with an error description and details. Exit code 0 on success, 1 on failure.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace PubCore
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: PubCore.exe <job file> <result file>");
                return 2;
            }
            DateTime start = DateTime.UtcNow;
            XDocument job = XDocument.Load(args[0]);
            XNamespace ns = job.Root.Name.Namespace;
            string source = Value(job, "source");
            string destination = Value(job, "destination");

            XElement result = new XElement(ns + "result",
                new XElement(ns + "source", source),
                new XElement(ns + "destination", destination),
                new XElement(ns + "startTime", start.ToString("o")));
            bool success;
            try
            {
                byte[] data = File.ReadAllBytes(source);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destination)));
                using (FileStream output = File.Create(destination))
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                    zip.Write(data, 0, data.Length);
                long destSize = new FileInfo(destination).Length;
                result.Element(ns + "source").Add(new XAttribute("size", MB(data.Length)));
                result.Element(ns + "destination").Add(new XAttribute("size", MB(destSize)));
                double compression = data.Length == 0 ? 0 : 100.0 * (data.Length - destSize) / data.Length;
                result.Add(new XElement(ns + "compression", compression.ToString("0.##", CultureInfo.InvariantCulture)));
                success = true;
            }
            catch (Exception ex)
            {
                result.Add(new XElement(ns + "error", new XAttribute("description", "Cannot read the source file " + source), ex.Message));
                success = false;
            }
            result.Add(new XAttribute("success", success ? "true" : "false"));
            result.Add(new XElement(ns + "completeTime", DateTime.UtcNow.ToString("o")));
            result.Add(new XElement(ns + "eventInfo", new XElement(ns + "culture", CultureInfo.CurrentCulture.Name)));
            new XDocument(result).Save(args[1]);
            return success ? 0 : 1;
        }

        static string Value(XDocument job, string localName)
        {
            XElement element = job.Root.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
            return element == null ? string.Empty : element.Value;
        }

        static string MB(long bytes)
        {
            return (bytes / (1024.0 * 1024.0)).ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
