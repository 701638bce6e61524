using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ObnoLio
{
    /// <summary>
    /// Thumbnail of a file from the Windows shell's thumbnail handlers (shell32), 200 by 200 pixels
    /// at most. Where the shell or a handler for the file is missing, the call throws.
    /// </summary>
    public class ThumbnailCreator
    {
        [ComImport, Guid("bcc18b79-ba16-442f-80c4-8a59c30c463b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IShellItemImageFactory
        {
            void GetImage(Size size, int flags, out IntPtr hBitmap);
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
        static extern void SHCreateItemFromParsingName(string path, IntPtr bindContext, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out IShellItemImageFactory factory);

        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        // SIIGBF_THUMBNAILONLY: the file's own thumbnail, never its icon
        const int ThumbnailOnly = 0x08;

        public Bitmap GetThumbNail(string fileName)
        {
            IShellItemImageFactory factory;
            IntPtr hBitmap;
            SHCreateItemFromParsingName(fileName, IntPtr.Zero, typeof(IShellItemImageFactory).GUID, out factory);
            factory.GetImage(new Size(200, 200), ThumbnailOnly, out hBitmap);
            try
            {
                return Image.FromHbitmap(hBitmap);
            }
            finally
            {
                DeleteObject(hBitmap);
                Marshal.ReleaseComObject(factory);
            }
        }
    }
}
