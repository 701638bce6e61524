// Stand-in for the importer update server of the publishing software's maker, which the service
// monitor (PubServiceMonitor) asks for the importers it can download. A small HTTP server on 127.0.0.1 that serves
// from one folder:
//   GET /<any path>?role=<role>&result=xml  the list <folder>/<role>.importers; each <Importer file="x">
//                                           gets url (this server's /files/x) and size (x's length)
//   GET /files/<name>                       the file <folder>/<name>
// Usage: mono ImporterServer.exe <folder> [port]   (port 8790 unless given; prints "Listening on <url>")
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ImporterServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: ImporterServer.exe <folder> [port]");
                return 1;
            }
            string folder = Path.GetFullPath(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 8790;
            string prefix = String.Format("http://127.0.0.1:{0}/", port);

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on {0}", prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Serve(context, folder, prefix);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.Url, ex.Message);
                    try { context.Response.StatusCode = 500; } catch (Exception) { }
                }
                finally
                {
                    try { context.Response.Close(); } catch (Exception) { }
                }
            }
        }

        static void Serve(HttpListenerContext context, string folder, string prefix)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            string path = request.Url.AbsolutePath;
            Console.WriteLine("{0} {1}", request.HttpMethod, request.Url.PathAndQuery);

            if (path.StartsWith("/files/", StringComparison.Ordinal))
            {
                string file = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(path.Substring(7))));
                if (!File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }
                response.ContentType = "application/octet-stream";
                response.ContentLength64 = new FileInfo(file).Length;
                using (FileStream input = File.OpenRead(file))
                    input.CopyTo(response.OutputStream);
                return;
            }

            string role = request.QueryString["role"] ?? "release";
            string result = request.QueryString["result"] ?? "xml";
            string listPath = Path.Combine(folder, Path.GetFileName(role) + ".importers");
            if (!result.Equals("xml", StringComparison.OrdinalIgnoreCase) || !File.Exists(listPath))
            {
                response.StatusCode = 404;
                return;
            }

            XDocument list = XDocument.Load(listPath);
            foreach (XElement importer in list.Root.Elements("Importer"))
            {
                string name = (string)importer.Attribute("file");
                if (name == null)
                    continue;
                string file = Path.Combine(folder, name);
                importer.SetAttributeValue("url", prefix + "files/" + Uri.EscapeDataString(name));
                importer.SetAttributeValue("size", File.Exists(file) ? new FileInfo(file).Length : 0);
                importer.SetAttributeValue("file", null);
            }

            byte[] body = Encoding.UTF8.GetBytes(list.ToString());
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
