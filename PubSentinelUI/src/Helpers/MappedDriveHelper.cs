/*
 * Turns a path on a mapped network drive into its UNC form by asking the Windows networking API
 * for the share behind the drive; any other path is returned unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace PubSentinelUI.Helpers
{
    public class MappedDriveHelper
    {
        [DllImport("mpr.dll", EntryPoint="WNetGetConnection", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        /// <summary>
        /// This will return the universal path from a mapped drive
        /// </summary>
        /// <param name="sourcePath">Source path to the fil</param>
        /// <returns>The Universal path to the file</returns>
        public string GetUniversalPath(string sourcePath)
        {
            try
            {
                // A path that starts with a backslash and parses as a UNC URI is already
                // universal.
                if (sourcePath.StartsWith("\\"))
                {
                    var uriPath = new Uri(sourcePath);
                    if (uriPath.IsUnc)
                    {
                        return sourcePath;
                    }
                }

                var driveName = new DriveInfo(sourcePath);
                if (driveName.DriveType.Equals(DriveType.Network))
                {
                    var networkPath = new StringBuilder(512);
                    var size = networkPath.Capacity;
                    // The drive root, e.g. Z:\, loses its backslash so the API receives Z:.
                    WNetGetConnection(driveName.Name.Replace("\\", ""), networkPath, ref size);
                    // Joins the share with the rest of the path, so Z:\a\b.txt becomes
                    // \\host\share\a\b.txt.
                    return Path.Combine(networkPath.ToString(), sourcePath.Substring(driveName.Name.Length));
                }
            }
            catch (Exception)
            {
            }
            // Reached for local drives and after any exception, giving back the input as is.
            return sourcePath;
        }
    }
}
