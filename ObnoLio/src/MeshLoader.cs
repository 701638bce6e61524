/*
 * Turns part files into Mesh objects, mostly by importing each file into a temporary HOOPS segment
 * with a format-specific input handler and then converting that segment. It also writes meshes to
 * HSF byte arrays and reads them back, using temporary files. LoadFromCADFile is the main entry:
 * it downloads an http path if needed, resolves the extension with AcceptsExtension, imports,
 * scales and deletes the segment. Binary STL and JSON mesh files have their own readers. All HOOPS
 * loading is serialized on one static lock, because the segment name and temporary file names are
 * fixed and shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Security;

namespace ObnoLio
{
    /// <summary>
    /// Loads meshes from part files.
    /// </summary>
    public class MeshLoader
    {
        /// <summary>
        /// Guards every HOOPS load and the fixed temporary file names. Monitor locks are reentrant,
        /// so the Retry path and LoadMeshFromHSFMeshData can call back into locked methods on the
        /// same thread without deadlocking.
        /// </summary>
        static readonly object runningLock = new object();
        public static bool isParasolidAvailable = true;

        public static Mesh LoadFromCADFile(FileInfo fileInfo)
        {
            lock (runningLock)
            {
                // Default result: this empty mesh is returned when the extension is not accepted.
                Mesh loadedMesh = new Mesh(new Vertex[0], new UnitFaceNormal[0], new Face[0]);

                // Creates the HOOPS database on first use.
                if (ObnoLioUtilityClass.hdb == null)
                    ObnoLioUtilityClass.Init();

                try
                {
                    // File must exist in the directory as specified or exception is thrown
                    if (!fileInfo.Exists)
                    {
                        // This is caught below and turned into a MeshLoadException, so the message
                        // does not reach the caller.
                        throw new FileNotFoundException("Part \"" + fileInfo.FullName + "\" cannot be found.\r\nCheck that the file exists in the directory and path specified.");
                    }

                    // If fileInfo is http, need to download to a local location first
                    if (fileInfo.FullName.StartsWith("http://"))
                    {
                        try
                        {
                            using (WebClient client = new WebClient())
                            {
                                string ext = Path.GetExtension(fileInfo.FullName);
                                // Every download goes to the same name, "temp" plus the original
                                // extension, in the temp folder, so a later download overwrites an
                                // earlier one. The lock keeps two loads from using it at once.
                                string tempFileName = string.Format("{0}temp{1}", Path.GetTempPath(), ext);
                                client.DownloadFile(fileInfo.FullName, tempFileName);
                                // From here on the local copy is loaded, and its name is used for
                                // the extension check and for error messages.
                                fileInfo = new FileInfo(tempFileName);
                            }
                        }
                        catch (Exception)
                        {
                            // fileInfo still points at the URL here, because it is replaced only
                            // after a successful download. FileLoadException is an IOException,
                            // but the dedicated catch below comes first and rethrows it as
                            // MeshLoadException.
                            throw new FileLoadException("Part \"" + fileInfo.FullName + "\" could not be downloaded." +
                                                        "\r\nCheck that the path is valid and that you are authorized to download" +
                                                        "\r\npart files from that location.");
                        }
                    }

                    string extension;
                    // The extension returned can be an inner one: for "gear.prt.3" it is ".prt".
                    // Files with no accepted extension skip the import and return the empty mesh.
                    if (MeshLoader.AcceptsExtension(fileInfo.FullName, out extension))
                    {
                        extension = extension.ToLower();
                        HCS.Open_Segment("?Include Library"); // So that we can access the database through STL loading
                        int sKey = HCS.KOpen_Segment("load_segment");
                        HCS.Flush_By_Key(sKey); // Something was added by the HOOPS calls
                        // Both segments are closed again before importing, so each branch below
                        // addresses the segment only by sKey.
                        HCS.Close_Segment();
                        HCS.Close_Segment(); 

                        // Factor applied to the mesh after conversion; only the .par/.psm and .ipt
                        // branches change it.
                        float scale = 1.0f;

                        if (extension == ".stl")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objSTLIp = objIOMgr.GetInputHandler(extension);
                            // Imported with no handler options, unlike most other formats, which
                            // set m_bPRCMergeFaces.
                            objSTLIp.FileInputByKey(fileInfo.FullName, sKey, null);
                        }
                        else if (extension == ".hsf")
                        {
                            // The stream reader writes into the currently open segment rather than
                            // taking a key, so the segment is reopened around the read.
                            HCS.Open_Segment_By_Key(sKey);
                            HCSSTREAM.HTK_Read_Stream_File(fileInfo.FullName);
                            HCS.Close_Segment();
                        }
                        else if (extension == ".jt")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objJTIp = objIOMgr.GetInputHandler(extension);
                            using (HInputHandlerOptions inOptions = new HInputHandlerOptions())
                            {
                                inOptions.m_bPRCMergeFaces = true;
                                objJTIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                            }
                        }
                        else if (extension == ".prt")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objIPIp = objIOMgr.GetInputHandler(extension);
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            // Make temporary copy of file and change extension to .prt                            
                            if (fileInfo.Extension != extension)
                            {
                                // Dropping the last extension turns "gear.prt.3" into "gear.prt",
                                // so the copy in the temp folder ends in .prt as the handler
                                // expects. An older copy with that name is deleted first, because
                                // CopyTo without an overwrite flag throws if the target exists.
                                string fileName = Path.ChangeExtension(fileInfo.Name, null);
                                string tempPath = Path.GetTempPath() + fileName;
                                if (File.Exists(tempPath))
                                    File.Delete(tempPath);
                                FileInfo copiedFileInfo = fileInfo.CopyTo(tempPath);
                                objIPIp.FileInputByKey(tempPath, sKey, inOptions);
                                copiedFileInfo.Delete();
                            }
                            else
                            {
                                objIPIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                            }
                        }
                        else if (extension == ".dwf")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objIPIp = objIOMgr.GetInputHandler(extension);
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objIPIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                        }
                        else if (extension == ".par" || extension == ".psm")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objIPIp = objIOMgr.GetInputHandler(extension);
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objIPIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                            // Meshes from .par and .psm files are multiplied by 1000 after
                            // conversion.
                            scale = 1000.0f;
                        }
                        else if (extension == ".sldprt" || extension == ".sldasm"  || extension == ".swdlp" || extension == ".swdla")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objSIp = objIOMgr.GetInputHandler(extension);
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objSIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                        }
                        else if (extension == ".x_t")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objPSIp = objIOMgr.GetInputHandler(extension);
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objPSIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                        }
                        else if (extension == ".x_b")
                        {
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objPSIp = objIOMgr.GetInputHandler(extension);
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objPSIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                        }
                        else if (extension == ".catpart")
                        {
                            // This is a Catia file.  You must have Catia installed to load this file.
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            // Only this branch registers the handlers explicitly, and it looks the
                            // handler up by the name without the leading dot.
                            objIOMgr.RegisterHandlers();
                            HInputHandler objCIp = objIOMgr.GetInputHandler("catpart");
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objCIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                        }
                        else if (extension == ".ipt")
                        {
                            // This is an Inventor file.  You must have Inventor installed to load this file.
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            // Looked up by the name without the leading dot.
                            HInputHandler objIp = objIOMgr.GetInputHandler("ipt");
                            HInputHandlerOptions inOptions = new HInputHandlerOptions();
                            inOptions.m_bPRCMergeFaces = true;
                            objIp.FileInputByKey(fileInfo.FullName, sKey, inOptions);
                            // Meshes from .ipt files are multiplied by 10 after conversion.
                            scale = 10.0f;
                        }
                        else if (extension == ".tcw")
                        {
                            // This is a Turbocad file.  Need to use turbocad API to import to stl first, then that is imported
                            string path = Path.GetTempPath() + "tcstl.stl";
                            // The file is first converted to STL at a fixed temp path and then
                            // imported with the STL handler, like an .stl file. The lock also
                            // covers that fixed path.
                            TurboCADManager.SaveAsStl(fileInfo.FullName, path);
                            HIOManager objIOMgr = HDB.GetHIOManager();
                            HInputHandler objSTLIp = objIOMgr.GetInputHandler(".stl");
                            objSTLIp.FileInputByKey(path, sKey, null);
                        }
                        else if (extension == ".asm")
                        {
                            // Accepted but not imported: the segment is deleted and the empty mesh
                            // is returned.
                            HCS.Delete_By_Key(sKey);
                            return loadedMesh; // Empty mesh.
                        }
                        else if (extension == ".dft")
                        {
                            HCS.Delete_By_Key(sKey);
                            return loadedMesh; // Empty mesh.
                        }
                        else if (extension == ".3js" || extension == ".js")
                        {
                            // Parsed directly as JSON without HOOPS and returned without scaling.
                            return LoadThreeJsFile(fileInfo);
                        }
                      
                        // An accepted extension with no branch of its own above, such as .igs or
                        // .step, reaches this line with nothing imported into the flushed segment.
                        loadedMesh = HoopsTranslator.LoadMeshFromHoopsSegment(sKey);
                        if (scale != 1.0f)
                            loadedMesh = loadedMesh.CloneToScale(scale);
                        // The segment is deleted only after conversion has read it.
                        HCS.Delete_By_Key(sKey);
                    }
                    return loadedMesh;
                }
                catch (FileLoadException)
                {
                    // Covers both a failed download and the missing-file check. The caller gets a
                    // MeshLoadException without the file details.
                    throw new MeshLoadException();
                }
                catch (FileNotFoundException)
                {
                    throw new MeshLoadException();
                }
                catch (IOException ioe)
                {
                    // Any other IO failure is shown to the user instead of being rethrown
                    // directly.
                    string partName = fileInfo.Name;

                    string message = "Part \"" + partName + "\" could not be loaded.\r\n" +
                                     "-------------------------------------------------------------\r\n" +
                                     "This resulted from a general IO error.  The exception name and stack trace are as follows:\r\n\r\n" +
                                     ioe.InnerException + "\r\n\r\n" + ioe.StackTrace + "\r\n\r\n" +
                                     "-------------------------------------------------------------\r\n" +
                                     "Click \"Retry\" to try loading the part again.\r\n" +
                                     "Click \"Cancel\" to continue.";

                    //Handler for the exception in the new Mesh Load Exception!
                    DialogResult res = MessageBox.Show(message, "Mesh Load Error", MessageBoxButtons.RetryCancel,
                                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2,
                                                        MessageBoxOptions.ServiceNotification);

                    switch (res)
                    {
                        case DialogResult.Retry:
                            // Retry starts the whole load again, recursively on the same thread,
                            // and re-enters runningLock. Each retry adds a stack frame.
                            return LoadFromCADFile(fileInfo);
                        case DialogResult.Cancel:
                            throw new MeshLoadException();
                    }
                    // Reached only if the dialog returns something other than Retry or Cancel.
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes the mesh to a fixed temp file in HSF form and returns the file's bytes. A null
        /// mesh returns null. Any failure in saving or reading is swallowed and also returns null.
        /// The bytes are read before the delete, so a failed delete still returns them.
        /// </summary>
        public static byte[] GenerateHSFMeshData(Mesh inMesh)
        {
            byte[] meshData = null;
            try
            {
                if (inMesh == null)
                    return null;

                string tempPath = Path.GetTempPath() + "tmpData.meshss";
                HoopsTranslator.SaveMeshIntoHSFFile(inMesh, tempPath);

                meshData = File.ReadAllBytes(tempPath);
                File.Delete(tempPath);
            }
            catch
            {
            }
            return meshData;
        }

        /// <summary>
        /// Imports an HSF file into a flushed temporary segment and converts it, while holding both
        /// runningLock and the shared HOOPS lock. Errors are swallowed, so a bad file yields the
        /// empty mesh.
        /// </summary>
        public static Mesh LoadMeshFromHSFFile(FileInfo inFileInfo)
        {
            lock (runningLock)
            {
                Mesh loadedMesh = new Mesh(new Vertex[0], new UnitFaceNormal[0], new Face[0]);

                if (ObnoLioUtilityClass.hdb == null)
                    ObnoLioUtilityClass.Init();

                // Starts at 0 so that the finally block has a key to pass even if opening the
                // segment fails.
                int sKey = 0;
                try
                {
                    lock (ObnoLioUtilityClass.hoopsRunningLock)
                    {
                        HCS.Open_Segment("?Include Library"); // So that we can access the database through STL loading
                        sKey = HCS.KOpen_Segment("load_segment");
                        HCS.Flush_By_Key(sKey); // Something was added by our HOOPS calls

                        // Unlike the .hsf branch of LoadFromCADFile, the load segment is still
                        // open here, so the stream lands in it without reopening by key.
                        HCSSTREAM.HTK_Read_Stream_File(inFileInfo.FullName);

                        loadedMesh = HoopsTranslator.LoadMeshFromHoopsSegment(sKey);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Closes the two segments opened above, then deletes the temporary one, after
                    // conversion has finished with it.
                    HCS.Close_Segment();
                    HCS.Close_Segment();
                    HCS.Delete_By_Key(sKey);
                }
                return loadedMesh;
            }
        }

        /// <summary>
        /// Inverse of GenerateHSFMeshData: writes the bytes to a fixed temp file and loads that
        /// file through LoadMeshFromHSFFile. Null input, or any failure, yields the empty mesh.
        /// </summary>
        public static Mesh LoadMeshFromHSFMeshData(byte[] inData)
        {            
            lock (runningLock)
            {
                Mesh loadedMesh = new Mesh(new Vertex[0], new UnitFaceNormal[0], new Face[0]);

                if (inData == null)
                    return loadedMesh;

                try
                {
                    // Uses a fixed name distinct from the one GenerateHSFMeshData writes, so the
                    // two helpers do not overwrite each other's file.
                    string tempPath = Path.GetTempPath() + "tmpMeshFile.meshss";
                    File.WriteAllBytes(tempPath, inData);
                    loadedMesh = MeshLoader.LoadMeshFromHSFFile(new FileInfo(tempPath));
                    File.Delete(tempPath);
                }
                catch
                {
                }
                return loadedMesh;
            }
        }

        /// <summary>
        /// Rejects ASCII STL by looking at the first line, then parses the file as binary STL,
        /// orients the mesh and moves it to the origin.
        /// </summary>
        public static Mesh LoadStlFile(FileInfo fileInfo)
        {
            Mesh loadedMesh;
            using (StreamReader reader = new StreamReader(fileInfo.FullName))
            {
                string line = reader.ReadLine();

                // A first line starting with "solid" or "Solid" is treated as ASCII, unless it
                // starts with "solid binary", which is let through as binary. A first line
                // starting any other way goes straight to the binary reader.
                if (line.IndexOf("Solid") == 0 || (line.IndexOf("solid") == 0))
                {
                    if (!line.StartsWith("solid binary"))
                    {
                        throw new STLMeshLoadingErrorException("Part \"" + fileInfo.Name + "\" appears to be in Ascii format." +
                                                               "\r\nCurrently ObnoLio will only load binary .stl files." +
                                                               "\r\nTry re-saving the part in binary .stl format before trying to load again.");
                    }
                }
                // The binary reader opens its own stream; this reader only supplied the first
                // line.
                loadedMesh = LoadBinaryStlFile(fileInfo);
                reader.Close();
            }
            loadedMesh.Orient();
            loadedMesh.MoveToOrigin();
            return loadedMesh;
        }

        /// <summary>
        /// Parses binary STL: an 80-byte header and a 32-bit triangle count, then for each triangle
        /// a normal and three vertices as 32-bit floats, followed by a 16-bit attribute. Vertices
        /// are not shared: each triangle gets its own three, so its vertex indices are 3t, 3t+1 and
        /// 3t+2, and its normal index is t.
        /// </summary>
        private static Mesh LoadBinaryStlFile(FileInfo fileInfo)
        {
            BinaryReader reader;
            Stream fin;
            try
            {
                // FileShare.ReadWrite lets the file be opened while the caller's StreamReader, or
                // another program, still has it open.
                fin = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch
            {
                throw new STLMeshLoadingErrorException("Part \"" + fileInfo.Name + "\" cannot be accessed." +
                                                       "\r\nLikely, you do not have permission to access the part." +
                                                       "\r\nEnsure that you have permission to access the part and" +
                                                       "\r\nthe directory it is contained within before proceeding." +
                                                       "\r\nFor now, it is recommended that you click \"Cancel\".");
            }
            reader = new BinaryReader(fin);

            reader.BaseStream.Position = 80;

            Vertex[] vertexList;
            UnitFaceNormal[] unitFaceNormalList;
            Face[] faceList;

            uint numVertices = 0;

            // Read at offset 80, right after the header.
            uint numTriangles = reader.ReadUInt32();
            uint triIndex = 0;
            uint vI = 0;

            // Each triangle record takes 50 bytes: normal, three vertices and a 2-byte attribute.
            long remainingBytes = reader.BaseStream.Length - reader.BaseStream.Position;
            // Guards the allocation against a bad count. For a 684-byte file, 600 bytes remain
            // after the first 84, which allows at most 12 triangles; a count of 13 or more is
            // rejected.
            if (numTriangles > remainingBytes / 50)
            {
                reader.Close();
                throw new STLMeshLoadingErrorException("Part \"" + fileInfo.Name + "\" has a .stl extension," +
                                                       "\r\nbut does not conform to either a binary or Ascii file format." +
                                                       "\r\nLikely, the file is not actually a .stl file." +
                                                       "\r\nTry loading the file in another application to check." +
                                                       "\r\nFor now, it is recommended that you click \"Cancel\".");
            }

            // Three unshared vertices per triangle: 12 triangles give 36 vertices.
            numVertices = numTriangles * 3;

            vertexList = new Vertex[numVertices];
            faceList = new Face[numTriangles];
            unitFaceNormalList = new UnitFaceNormal[numTriangles];

            //Load all of the triangles
            for (int triNum = 0; triNum < numTriangles; ++triNum)
            {
                // vI advances by three per triangle, which matches the 3 * triIndex indexing used
                // for the coordinates below.
                faceList[triIndex].V0 = vI++;
                faceList[triIndex].V1 = vI++;
                faceList[triIndex].V2 = vI++;
                // Each face points at its own normal entry, stored at the same index.
                faceList[triIndex].Normal = triIndex;

                float[] normal = new float[3];
                // The normal is read first because it comes first in each record, but it is stored
                // only after the vertices.
                normal[0] = reader.ReadSingle();
                normal[1] = reader.ReadSingle();
                normal[2] = reader.ReadSingle();

                //Load all of the vertices for the triangle
                for (int i = 0; i < 3; ++i)
                {
                    vertexList[3 * triIndex + i].X = reader.ReadSingle();
                    vertexList[3 * triIndex + i].Y = reader.ReadSingle();
                    vertexList[3 * triIndex + i].Z = reader.ReadSingle();
                }

                unitFaceNormalList[triNum].Dx = normal[0];
                unitFaceNormalList[triNum].Dy = normal[1];
                unitFaceNormalList[triNum].Dz = normal[2];
                // Check this short.  It should be zero.  If not file is corrupt and probably Ascii.
                short zero = reader.ReadInt16();
                // A nonzero attribute word is treated as a malformed file.
                if (zero != 0)
                {
                    throw new STLMeshLoadingErrorException("Part \"" + fileInfo.Name + "\" has a .stl extension," +
                                                           "\r\nbut does not conform to either a binary or Ascii file format." +
                                                           "\r\nLikely, the file is not actually a .stl file." +
                                                           "\r\nTry loading the file in another application to check." +
                                                           "\r\nFor now, it is recommended that you click \"Cancel\".");
                }


                triIndex++;
            }
            fin.Close();
            reader.Close();

            Mesh mesh = new Mesh(vertexList, unitFaceNormalList, faceList);
            mesh.Orient();
            return mesh;
        }

        /// <summary>
        /// Reads a JSON mesh with a token-driven state machine: a property name selects vertices,
        /// faces or scale mode, and the numbers that follow are collected under that mode. No
        /// normals are produced, so the mesh gets an empty normal array and every face uses normal
        /// index 0.
        /// </summary>
        private static Mesh LoadThreeJsFile(FileInfo fileInfo)
        {
            List<Vertex> newVertices = new List<Vertex>();
            List<Face> newFaces = new List<Face>();
            // Mode flags; at most one is set at a time.
            bool vertices = false, faces = false, scale2 = false;
            // Divisor for vertex coordinates, applied only to vertices read after the scale
            // property. Example: "scale": 2 followed by "vertices": [2,4,6] gives the vertex
            // (1,2,3). If scale comes after vertices, the coordinates stay undivided.
            float scale = 1f;

            // Buffers for the current face (four integers) and the current vertex (three numbers
            // used).
            int[] face = new int[4];
            float[] vertex = new float[4];
            int iFace = 0;
            int iVertex = 0;

            using (Newtonsoft.Json.JsonTextReader reader = new Newtonsoft.Json.JsonTextReader(new System.IO.StreamReader(fileInfo.FullName)))
            {
                while (reader.Read())
                {
                    switch (reader.TokenType)
                    {
                        case Newtonsoft.Json.JsonToken.PropertyName:
                            // Every property name ends the previous mode and drops any partial
                            // vertex or face.
                            vertices = faces = scale2 = false;
                            iVertex = iFace = 0;
                            if (reader.ValueType == typeof(string))
                            {
                                if ((string)reader.Value == "vertices")
                                    vertices = true;
                                else if ((string)reader.Value == "faces")
                                    faces = true;
                                else if ((string)reader.Value == "scale")
                                    scale2 = true;
                            }
                            break;

                        // An opening bracket keeps the current mode. Any closing bracket ends it
                        // and discards a partial vertex or face.
                        case Newtonsoft.Json.JsonToken.StartArray:
                            break;
                        case Newtonsoft.Json.JsonToken.EndArray:
                            if (vertices)
                                vertices = false; 
                            if (faces)
                                faces = false;
                            if (iFace != 0)
                                iFace = 0;
                            if (iVertex != 0)
                                iVertex = 0;
                            break;
                        case Newtonsoft.Json.JsonToken.Integer:
                            if (vertices)
                            {
                                // Every third number completes a vertex. Numbers after the last
                                // full triple are dropped at the end of the array.
                                vertex[iVertex++] = Convert.ToSingle(reader.Value);
                                if (iVertex > 2)
                                {
                                    newVertices.Add(new Vertex((vertex[0]) / scale, (vertex[1]) / scale, (vertex[2]) / scale));
                                    iVertex = 0;
                                }
                            }
                            else if (faces)
                            {
                                // Faces are read four integers at a time. The first of each group
                                // is ignored and the other three become vertex indices. Example:
                                // [0, 5, 6, 7] adds the face 5, 6, 7 with normal 0.
                                face[iFace++] = Convert.ToInt32(reader.Value);
                                if (iFace > 3)
                                {
                                    newFaces.Add(new Face((uint)face[1], (uint)face[2], (uint)face[3], 0));
                                    iFace = 0;
                                }
                            }
                            else if (scale2)
                            {
                                scale = Convert.ToSingle(reader.Value);
                                // The scale mode ends after one number.
                                scale2 = false;
                            }
                            break;
                        // Floats count only for scale and vertices; a float inside faces is
                        // ignored.
                        case Newtonsoft.Json.JsonToken.Float:
                            if (scale2)
                            {
                                scale = Convert.ToSingle(reader.Value);
                                scale2 = false;
                            }
                            else if(vertices)
                            {
                                vertex[iVertex++] = Convert.ToSingle(reader.Value);
                                if (iVertex > 2)
                                {
                                    newVertices.Add(new Vertex(vertex[0] / scale, vertex[1] / scale, vertex[2] / scale));
                                    iVertex = 0;
                                }
                            }
                            break;
                        // Any other token, such as a string, boolean, null or object start, ends
                        // the current mode.
                        default:
                            vertices = false;
                            faces = false;
                            scale2 = false;
                            break;
                    }
                }
            }
            return new Mesh(newVertices.ToArray(), new UnitFaceNormal[0], newFaces.ToArray());
        }

        /// <summary>
        /// Walks the name from the last extension inward, stripping one extension per pass, until
        /// one matches the accepted set (compared in lower case) or none is left. Example:
        /// "part.stl.bak" fails on ".bak", then matches ".stl" and returns it through extension in
        /// its original case. On failure, extension ends as an empty string.
        /// </summary>
        public static bool AcceptsExtension(string fullName, out string extension)
        {
            string path = fullName;
            extension = "";
            do
            {
                extension = Path.GetExtension(path);
                if (extension.ToLower() == ".jt" || 
                    extension.ToLower() == ".stl" ||
                    extension.ToLower() == ".hsf" || 
                    extension.ToLower() == ".igs" ||
                    extension.ToLower() == ".iges" ||
                    extension.ToLower() == ".prc" ||
                    extension.ToLower() == ".step" ||
                    extension.ToLower() == ".tiff" ||
                    extension.ToLower() == ".3js" ||
                    extension.ToLower() == ".par" || 
                    extension.ToLower() == ".psm" ||
                    extension.ToLower() == ".asm" ||
                    extension.ToLower() == ".dft" ||
                    extension.ToLower() == ".dwg" ||
                    extension.ToLower() == ".dwf" ||
                    extension.ToLower() == ".ipt" ||
                    extension.ToLower() == ".iam" ||
                    extension.ToLower() == ".dxf" ||
                    extension.ToLower() == ".3ds" ||
                    extension.ToLower() == ".x_t" ||
                    extension.ToLower() == ".x_b" ||
                    extension.ToLower() == ".sat" ||
                    extension.ToLower() == ".sldprt" ||
                    extension.ToLower() == ".sldasm" ||
                    extension.ToLower() == ".slddrw" ||
                    extension.ToLower() == ".catpart" ||
                    extension.ToLower() == ".catproduct"||
                    extension.ToLower() == ".model" ||
                    extension.ToLower() == ".cgr" ||
                    extension.ToLower() == ".cgm" ||
                    extension.ToLower() == ".catdrawing" ||
                    extension.ToLower() == ".tcw" ||
                    extension.ToLower() == ".prt" ||
                    extension.ToLower() == ".prt" ||
                    extension.ToLower() == ".vda")
                    return true;
                // Passing null removes the last extension together with its dot, so each pass
                // exposes the next one.
                path = Path.ChangeExtension(path, null);
            } while (extension != "");

            return false;
        }

        /// <summary>
        /// Same stripping rule as AcceptsExtension. The set is narrower: ".tiff", ".dft", ".tcw",
        /// drawing files and ".dxf" are not counted as shape-search candidates.
        /// </summary>
        public static bool AcceptsExtensionForShapeSearch(string fullName, out string extension)
        {
            string path = fullName;
            extension = "";
            do
            {
                extension = Path.GetExtension(path);
                if (
                    extension.ToLower() == ".jt" ||                    
                    extension.ToLower() == ".stl" ||
                    extension.ToLower() == ".hsf" || 
                    extension.ToLower() == ".igs" ||
                    extension.ToLower() == ".iges" ||
                    extension.ToLower() == ".prc" ||
                    extension.ToLower() == ".step" ||
                    extension.ToLower() == ".3js" ||
                    extension.ToLower() == ".par" || 
                    extension.ToLower() == ".psm" ||
                    extension.ToLower() == ".asm" ||
                    extension.ToLower() == ".dwg" ||
                    extension.ToLower() == ".dwf" ||
                    extension.ToLower() == ".ipt" ||
                    extension.ToLower() == ".iam" ||
                    extension.ToLower() == ".3ds" ||
                    extension.ToLower() == ".x_t" ||
                    extension.ToLower() == ".x_b" ||
                    extension.ToLower() == ".sat" ||
                    extension.ToLower() == ".sldprt" ||
                    extension.ToLower() == ".sldasm" ||
                    extension.ToLower() == ".catpart" ||
                    extension.ToLower() == ".catproduct" ||
                    extension.ToLower() == ".model" ||
                    extension.ToLower() == ".cgr" ||
                    extension.ToLower() == ".cgm" ||
                    extension.ToLower() == ".prt" ||
                    extension.ToLower() == ".prt" ||
                    extension.ToLower() == ".vda")
                    return true;
                path = Path.ChangeExtension(path, null);
            } while (extension != "");

            return false;
        }

        /// <summary>
        /// Counts the entries of partsList that are Part objects whose "FullName" property has a
        /// shape-search extension. Other entries are skipped, and a null list counts as 0.
        /// </summary>
        public static int CalculateNumberOfShapeSearchPartsInList(System.Collections.ArrayList partsList)
        {
            if (partsList == null)
                return 0;
            int numCandidates = 0;
            for (int partNum = 0; partNum < partsList.Count; partNum++)
            {
                Part p = partsList[partNum] as Part;
                if (p != null)
                {
                    string fullFileNamePart = p.PropertySet.GetValue("FullName");
                    string extension;
                    if (AcceptsExtensionForShapeSearch(fullFileNamePart, out extension))
                        numCandidates++;
                }
            }
            return numCandidates;
        }
    }
}
