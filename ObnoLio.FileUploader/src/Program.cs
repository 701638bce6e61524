/*
 * Console entry point that reads three paths from the command line, checks that the connections
 * file, the file to upload and the Spinfire file exist, then builds one part from the upload file
 * and posts it to each server listed in the connections file. The connections XML is deserialized
 * into a list of connection details before anything is built. The part gets an optional mesh from
 * a .3js file and an optional thumbnail from a .jpeg file; both are found by swapping the
 * extension of the Spinfire path. The Spinfire path is also stored on the part as a property, and
 * the part is made internally stored before posting. Any exception during processing is logged
 * with its message and inner message, and it ends all further posting.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Net.Sockets;
using System.Drawing;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;
using System.Xml.Serialization;
using System.Configuration;

namespace ObnoLio.FileUploader
{
    class Program
    {
        /// <summary>
        /// Logger named after the declaring type, which is found through reflection on the current
        /// method, so the field declaration names no type.
        /// </summary>
        static private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        static int obnolioUploadWaitTimeMilliSec = Convert.ToInt32(ConfigurationManager.AppSettings["ObnoLioUploadWaitTimeMilliSec"]);

        static void Main(string[] args)
        {
            // Switches are read by name (c, f, s and ?); the ?? fallbacks and the null checks
            // below treat a switch that was not given as null.
            Arguments commandLine = new Arguments(args);
            string connectionsFilePath = commandLine.Single("c");
            string fileToUpload = commandLine.Single("f");
            string spinfirePath = commandLine.Single("s");
            bool help = commandLine.IsTrue("?");

            if (log.IsDebugEnabled)
            {
                log.Debug("ObnoLio.FileUploader.exe started");
                log.Debug(string.Format("File to upload: {0}", fileToUpload ?? "unspecified"));
                log.Debug(string.Format("Spinfire file path: {0}", spinfirePath ?? "unspecified"));
                log.Debug(string.Format("ObnoLio connection file path: {0}", connectionsFilePath ?? "unspecified"));
            }

            // Processing runs only when all three paths were given. If any path is missing,
            // nothing is uploaded and nothing is logged at error level here, so a run with only /?
            // just prints the usage text.
            if (connectionsFilePath != null && fileToUpload != null && spinfirePath != null)
            {
                ProcessFile(fileToUpload, connectionsFilePath, spinfirePath);
               
            }

            // Usage is printed after any processing, so /? given together with all three paths
            // uploads first and then shows the help.
            if (help)
                WriteUsage();
        }

        /// <summary>
        /// Checks its inputs in a fixed order: connections file, then upload file, then Spinfire
        /// file. It logs and returns at the first one that fails, and it treats an empty string the
        /// same as null. Everything runs inside one try, so a failure ends this method and never
        /// propagates to Main.
        /// </summary>
        private static void ProcessFile(string fileToUploadPath, string obnoLioConnectionsPath, string spinfireFilePath)
        {
            try
            {
                

                //Make sure ObnoLioConnections exists
                if (obnoLioConnectionsPath == "" || obnoLioConnectionsPath == null)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error("ObnoLio connections file not specified");
                    }//if
                    return;
                }//if

                // FileInfo.Exists is also false for a path that names a directory, so a folder
                // passed here is reported as not existing.
                FileInfo connectionsFile = new FileInfo(obnoLioConnectionsPath);
                if (!connectionsFile.Exists)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error(string.Format("ObnoLio connections file {0} does not exist", obnoLioConnectionsPath ?? "unspecified"));
                    }//if
                    return;
                }//if

                //Make sure file to upload exists
                if (fileToUploadPath == "" || fileToUploadPath == null)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error(string.Format("File to upload not specified"));
                    }//if
                    return;
                }//if

                FileInfo fileToUpload = new FileInfo(fileToUploadPath);
                if (!fileToUpload.Exists)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error(string.Format("File to upload {0} does not exist", fileToUploadPath));
                    }//if
                    return;
                }//if

                //Make sure Spinfire file exists
                if (spinfireFilePath == "" || spinfireFilePath == null)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error("Spinfire file not specified");
                    }//if
                    return;
                }//if

                FileInfo spinfireFile = new FileInfo(spinfireFilePath);
                if (!spinfireFile.Exists)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error(string.Format("Spinfire file {0} does not exist", spinfireFilePath));
                    }//if
                    return;
                }//if

                //Read ObnoLioConnections file
                StreamReader reader = new StreamReader(obnoLioConnectionsPath);
                // The connections file must deserialize as ObnoLio.Batch.ObnoLioConnections;
                // malformed XML throws here and is caught below, so nothing is posted.
                XmlSerializer deserializer = new XmlSerializer(typeof(ObnoLio.Batch.ObnoLioConnections));
                ObnoLio.Batch.ObnoLioConnections obnolioconnections = (ObnoLio.Batch.ObnoLioConnections)deserializer.Deserialize(reader);
                reader.Close();
                if (log.IsDebugEnabled)
                {
                    log.Debug(string.Format("ObnoLioConnections file read {0}", obnoLioConnectionsPath ?? "unspecified"));
                }

                //Create part that will go to obnolio
                FileSystemPartFactory factory = new FileSystemPartFactory();
                // The part is created before the mesh, thumbnail and property steps so that each
                // of them can be attached to this same object.
                Part newPart = factory.CreatePart(fileToUpload, false, false, true);

                //Create 3js mesh that corresponds to this cad file
                //Compute 3.js file from spinfire path
                string meshFilePath = System.IO.Path.ChangeExtension(spinfireFilePath, ".3js");
                if (log.IsDebugEnabled)
                {
                    log.Debug(string.Format("3JS file path {0}", meshFilePath));
                }
                // Mesh path is the Spinfire path with its extension replaced. For example,
                // parts/a.sfx becomes parts/a.3js, and a path with no extension simply gets .3js
                // appended.
                FileInfo meshFile = new FileInfo(meshFilePath);
                // A missing mesh does not stop the upload. The part is then posted with no Mesh
                // and no Signature set here.
                if (!meshFile.Exists)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Error(string.Format("3JS file {0} does not exist", meshFilePath));
                    }
                }

                else
                {
                    Mesh newMesh = MeshLoader.LoadFromCADFile(meshFile);
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Mesh created");
                    }
                    newPart.Mesh = newMesh;
                    // The signature is computed from the loaded mesh, so it is set only when the
                    // .3js file was found.
                    newPart.Signature = new BasicSignature(newMesh);
                }

                //Create thumbnail to upload
                //Compute jpg file from spinfire path
                string pathToBitmap = System.IO.Path.ChangeExtension(spinfireFilePath, ".jpeg");
                // Thumbnail path is derived the same way, so parts/a.sfx becomes parts/a.jpeg.
                // Only the .jpeg extension is looked for, not .jpg.
                FileInfo bitmapFile = new FileInfo(pathToBitmap);
                if (!bitmapFile.Exists)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Error(string.Format("Jpg file {0} does not exist", pathToBitmap));
                    }
                }

                else
                {
                    // A Bitmap built from a file path keeps that file locked until the bitmap is
                    // disposed.
                    Bitmap newBitmap = new Bitmap(pathToBitmap);
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Bitmap created");
                    }
                    newPart.Bitmap = newBitmap;
                }
                
                //Create property with Spinifire file path
                newPart.PropertySet.Add("SpinfirePath", spinfireFilePath);

                //Store part internally, uploading will occur later
                newPart.MakeInternallyStored();
                if (log.IsDebugEnabled)
                {
                    log.Debug("New part created");
                }

                //Go through the list of uploads, making each one  
                foreach (ObnoLioDetails connectionDetails in obnolioconnections.ObnolioDetailsList)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug(string.Format("Starting posting part to ObnoLio server: {0} port: {1}", connectionDetails.ServerAddress, connectionDetails.Port));
                    }
                    // A new client is created for each connection entry, and the posts run one
                    // after another. A post that throws jumps to the catch, so the servers later
                    // in the list receive nothing. An empty list posts nothing and logs no post
                    // messages.
                    ObnoLioServiceClientWithRetry client = new ObnoLio.ObnoLioServiceClientWithRetry(connectionDetails);
                    client.PostPart(newPart);
                    if (log.IsDebugEnabled)
                    {
                        log.Debug(string.Format("Completed posting part to ObnoLio server: {0} port: {1}", connectionDetails.ServerAddress, connectionDetails.Port));
                    }
                }

            }catch (Exception ex)
            {
                // Only the top message and the first inner message are logged, so the stack trace
                // and any deeper inner exceptions are lost. Main still returns normally
                // afterwards.
                if (log.IsErrorEnabled)
                {
                    log.Error(string.Format("Exception thrown: {0}", ex.Message));
                    if (ex.InnerException != null)
                    {
                        log.Error(string.Format("Inner exception: {0}", ex.InnerException.Message));
                    }//if
                }
            }
        }

        /// <summary>
        /// Writes the help text to the console. The placeholders correspond to the f, c and s
        /// switches that Main reads, and /? is the switch that triggers this output.
        /// </summary>
        private static void WriteUsage()
        {
            Console.WriteLine("USAGE:");
            Console.WriteLine("ObnoLio.FileUploader /?  /f [fileToUploadPath] /c [ObnolioConnectionsFilePath] /s [SpinfireFilepath]");
            Console.WriteLine();
            Console.WriteLine("where");
            Console.WriteLine("fileToUploadPath                    CAD file to be uploaded");
            Console.WriteLine("ObnolioConnectionsFilePath       Path to connections file for this upload");
            Console.WriteLine("SpinfireFilePath                    Path to Spinfire file that corresponds to this CAD file");
            Console.WriteLine();
            Console.WriteLine("Options:");
            Console.WriteLine("/?           Display this help message");
        }
    }
}
