// Stands in for SolidWorks' sw_extractbitmap COM component (SW_EXTRACTBITMAPLib), which can't be
// had here. As on a machine without the CAD program, it extracts no bitmap: a non-zero return
// code and nothing written.
namespace SW_EXTRACTBITMAPLib
{
    public interface ISolidWorks_ExtractBitmap
    {
        int ExtractBitmap(string inputFileName, string destinationFileName, int width, int height);
    }

    public class SolidWorks_ExtractBitmapClass : ISolidWorks_ExtractBitmap
    {
        /// <summary>Returns 1 (failure): no extractor is installed.</summary>
        public int ExtractBitmap(string inputFileName, string destinationFileName, int width, int height)
        {
            return 1;
        }
    }
}
