// Stands in for IIS, which hosts the ObnoLio WCF service (ObnoLioService.svc) and serves its parts cache as the
// virtual directory ObnoLioBox. It does the host's part only: it opens a ServiceHost for ObnoLioServiceLib.ObnoLioService
// at BaseAddress (endpoint and binding from ObnoLioServiceHost.exe.config) and serves the files of PartsStoreDirectory/Cache at
// BaseAddress + "ObnoLioBox/" on the same port, until Enter is pressed or the process ends.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;

namespace ObnoLioServiceHost
{
    class Program
    {
        static void Main(string[] args)
        {
            string cacheFolder = Path.Combine(Path.GetFullPath(ConfigurationManager.AppSettings["PartsStoreDirectory"]), "Cache");
            Uri baseAddress = new Uri(ConfigurationManager.AppSettings["BaseAddress"]);

            ServiceHost host = new ServiceHost(typeof(ObnoLioServiceLib.ObnoLioService), baseAddress);
            host.Open();

            // Mono's WCF listens at http://*:port/, which its HttpListener matches before http://+:port/, so the files use * too.
            HttpListener files = new HttpListener();
            files.Prefixes.Add("http://*:" + baseAddress.Port + baseAddress.AbsolutePath + "ObnoLioBox/");
            files.Start();
            new Thread(() => ServeFiles(files, cacheFolder)) { IsBackground = true }.Start();

            foreach (var endpoint in host.Description.Endpoints)
                Console.WriteLine("ObnoLio service at " + endpoint.Address.Uri);
            Console.WriteLine("Parts cache " + cacheFolder + " at " + baseAddress + "ObnoLioBox/");
            Console.WriteLine("Press Enter to stop.");
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);

            files.Stop();
            host.Close();
        }

        static void ServeFiles(HttpListener listener, string folder)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }

                string name = Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath));
                string path = Path.Combine(folder, name);
                HttpListenerResponse response = context.Response;
                if (name.Length > 0 && File.Exists(path))
                {
                    byte[] data = File.ReadAllBytes(path);
                    response.ContentType = "application/octet-stream";
                    response.ContentLength64 = data.Length;
                    response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }
    }
}
