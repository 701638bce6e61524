// Stand-in for ShellLib.ShellApi, the wrapper of the Windows shell's SHGetFolderPath (shell32),
// which does not exist here. The shell's special folders are mapped to this machine's
// equivalents through Environment.GetFolderPath (the home directory and the folders under it).
// Only the members the project calls are present (MyNetworkPlaces, MyObnoLio in ObnoLio.Indexing).
using System;
using System.IO;
using System.Text;

namespace ShellLib
{
    public class ShellApi
    {
        public enum CSIDL
        {
            CSIDL_DESKTOP = 0x0000,
            CSIDL_PERSONAL = 0x0005,
            CSIDL_DESKTOPDIRECTORY = 0x0010,
            CSIDL_NETWORK = 0x0012,
            CSIDL_NETHOOD = 0x0013,
            CSIDL_APPDATA = 0x001a,
            CSIDL_LOCAL_APPDATA = 0x001c,
            CSIDL_COMMON_APPDATA = 0x0023,
            CSIDL_PROFILE = 0x0028,
        }

        private const int S_OK = 0;
        private const int E_INVALIDARG = unchecked((int)0x80070057);

        /// <summary>Writes the folder's path into pszPath and returns S_OK; an unknown folder id
        /// leaves pszPath empty and returns E_INVALIDARG, as the shell does.</summary>
        public static int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder pszPath)
        {
            string path;
            switch ((CSIDL)(nFolder & 0xff))
            {
                case CSIDL.CSIDL_DESKTOP:
                case CSIDL.CSIDL_DESKTOPDIRECTORY: path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); break;
                case CSIDL.CSIDL_PERSONAL: path = Environment.GetFolderPath(Environment.SpecialFolder.Personal); break;
                case CSIDL.CSIDL_APPDATA: path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); break;
                case CSIDL.CSIDL_LOCAL_APPDATA: path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); break;
                case CSIDL.CSIDL_COMMON_APPDATA: path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); break;
                case CSIDL.CSIDL_PROFILE: path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile); break;
                // Network places: the folder of network shortcuts under the user's application data.
                case CSIDL.CSIDL_NETWORK:
                case CSIDL.CSIDL_NETHOOD: path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Network Shortcuts"); break;
                default: path = ""; break;
            }
            pszPath.Length = 0;
            pszPath.Append(path);
            return path.Length > 0 ? S_OK : E_INVALIDARG;
        }
    }
}
