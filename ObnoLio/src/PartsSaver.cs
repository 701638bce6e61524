/*
 * Appends serialized Parts to one file and reads them back by byte offset. Add writes a Part at
 * the end of the file and returns where it starts, and RetrievePartFromLocation deserializes from
 * that offset. Both open the stream lazily and hold runningLock while using it. Close, Clear and
 * PreparePartsStoreAccess release the stream, and the next Add or retrieval reopens it. A failed
 * open is stored as an IOException and thrown by whichever of those two methods found the stream
 * null.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;

namespace ObnoLio
{
    public class PartsSaver
    {
        private string saverPath_;
        private FileStream saverStream_;

        private BinaryFormatter formatter_;

        private IOException openError_;

        /// <summary>
        /// Public so callers can hold it across several calls; Add and RetrievePartFromLocation
        /// take it, while Save, Close and Clear do not.
        /// </summary>
        public object runningLock = new Object();

        private static string theKey = "<key-placeholder>";

        public PartsSaver(string inPath)
        {
            saverPath_ = inPath;
        }

        /// <summary>
        /// Releases the file handle if the object is collected without Close.
        /// </summary>
        ~PartsSaver()
        {
            Close();
        }

        /// <summary>
        /// Closing commits what Add wrote to the file; the reopened stream starts at position zero,
        /// which Add ignores because it seeks to the end.
        /// </summary>
        public void Save()
        {
            if (saverStream_ != null)
            {
                saverStream_.Close();
            }

            saverStream_ = null;
            OpenSaverStream();
        }

        public void Close()
        {
            if (saverStream_ != null)
            {
                saverStream_.Close();
                saverStream_ = null;
            }
        }

        public void Clear()
        {
            if (saverStream_ != null)
            {
                saverStream_.Close();
                saverStream_ = null;
            }

            // The next Add recreates the file through FileMode.OpenOrCreate with offsets starting
            // again at 0, so offsets returned earlier no longer locate those Parts.
            File.Delete(saverPath_);
        }

        private void OpenSaverStream()
        {
            // Open failures are recorded in openError_, and callers find the stream still null.
            try
            {
                saverStream_ = new FileStream(saverPath_, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                formatter_ = new BinaryFormatter();
            }
            catch (Exception ex)
            {
                string errorString = "The data file, \"" +
                                        saverPath_ +
"\" could not be opened.\r\nEither the file does not exist or you may not have permission to access this directory.\r\nPlease ensure file exist/have permission to access this directory and that the quoted file path is correct.\r\n\r\nPress \"Retry\" to try again.\r\nPress \"Cancel\" to stop this action and continue working with \"Part Browser\".\r\n\r\nWARNING: Cancelling the action may affect Part Browsing\r\n";
                openError_ = new IOException(errorString, ex);
            }
        }

        public void PreparePartsStoreAccess()
        {
            Close();
        }

        private void setFileAccessRules(string filePath, string account, System.Security.AccessControl.FileSystemRights rights, 
                                            System.Security.AccessControl.AccessControlType controlType)
        {
            System.Security.AccessControl.FileSecurity fileSecurity = File.GetAccessControl(filePath);

            // ResetAccessRule drops the account's existing rules before adding this one, leaving
            // exactly the given rights for that account.
            fileSecurity.ResetAccessRule(new System.Security.AccessControl.FileSystemAccessRule(account, rights, controlType));

            File.SetAccessControl(filePath, fileSecurity);
        }

        public long Add(Part inPart)
        {
            lock (runningLock)
            {
                if (saverStream_ == null)
                    OpenSaverStream();
                if (saverStream_ == null)
                    throw openError_;

                // Seek to the end of the stream.
                saverStream_.Seek(0, SeekOrigin.End);

                // Store the file offset position as the Part location.
                long partLocation = saverStream_.Position;

                // Serialize the Part into the stream.
                formatter_.Serialize(saverStream_, inPart);

                // Flush the saver stream.
                saverStream_.Flush();

                // Cache the data structures
                Save();

                // Example: with a 1200-byte file, the Part is written from byte 1200 and 1200 is
                // returned, the value RetrievePartFromLocation expects.
                return partLocation;
            }
        }
        
        public Part RetrievePartFromLocation(long location)
        {
            lock (runningLock)
            {
                if (saverStream_ == null)
                    OpenSaverStream();
                if (saverStream_ == null)
                    throw openError_;

                // Set the stream to the location.
                saverStream_.Position = location;
                Part retPart = null;

                // Read a Part from the stream.
                try
                {
                    // Any failure, such as an offset that does not start a serialized Part, is
                    // swallowed, so callers get null and must check for it.
                    retPart = (Part)formatter_.Deserialize(saverStream_);
                }
                catch (Exception)
                {
                }

                return retPart;
            }
        }
    }
}
