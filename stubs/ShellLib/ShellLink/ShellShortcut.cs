// Stand-in for ShellLib.ShellLink.ShellShortcut, the wrapper of the Windows shell's IShellLink COM
// object, which does not exist here. It reads the target path out of a shortcut (.lnk) file
// itself, following the published Shell Link binary file format: the LinkInfo structure's local
// base path, or the network share name, followed by the common path suffix.
// Only the members the project calls are present (LibraryDirectoryManager in ObnoLio.Indexing).
using System;
using System.IO;
using System.Text;

namespace ShellLib.ShellLink
{
    public class ShellShortcut
    {
        private readonly string path_ = "";

        /// <summary>Loads the shortcut; a file that is not a shortcut throws IOException.</summary>
        public ShellShortcut(string linkPath)
        {
            byte[] data = File.ReadAllBytes(linkPath);
            if (data.Length < 0x4C || BitConverter.ToInt32(data, 0) != 0x4C)
                throw new IOException("Not a shortcut file: " + linkPath);
            int flags = BitConverter.ToInt32(data, 0x14);
            int pos = 0x4C;
            if ((flags & 0x1) != 0)                          // HasLinkTargetIDList
                pos += 2 + BitConverter.ToUInt16(data, pos);
            if ((flags & 0x2) == 0)                          // no LinkInfo: no file system target
                return;
            int infoFlags = BitConverter.ToInt32(data, pos + 8);
            string suffix = ReadAnsi(data, pos + BitConverter.ToInt32(data, pos + 24));
            if ((infoFlags & 0x1) != 0)                      // VolumeIDAndLocalBasePath
            {
                path_ = ReadAnsi(data, pos + BitConverter.ToInt32(data, pos + 16)) + suffix;
            }
            else if ((infoFlags & 0x2) != 0)                 // CommonNetworkRelativeLinkAndPathSuffix
            {
                int net = pos + BitConverter.ToInt32(data, pos + 20);
                string share = ReadAnsi(data, net + BitConverter.ToInt32(data, net + 8));
                path_ = suffix.Length > 0 ? share + "\\" + suffix : share;
            }
        }

        /// <summary>The shortcut's target path; empty when the shortcut has none.</summary>
        public string Path
        {
            get { return path_; }
        }

        private static string ReadAnsi(byte[] data, int offset)
        {
            int end = offset;
            while (end < data.Length && data[end] != 0) end++;
            return Encoding.Default.GetString(data, offset, end - offset);
        }
    }
}
