using System.Drawing;

namespace ObnoLio
{
    /// <summary>
    /// Thumbnail of a file from the Windows shell's thumbnail handlers. No shell or CAD program
    /// here registers one, so no file gives a thumbnail.
    /// </summary>
    public class ThumbnailCreator
    {
        public Bitmap GetThumbNail(string fileName)
        {
            return null;
        }
    }
}
