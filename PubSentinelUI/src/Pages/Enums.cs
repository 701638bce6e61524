/*
 * Enums name the output categories and their formats: data files (xml, csv, xls) plus ASCII,
 * raster image types, and PDF, STEP and PRC. No member has an explicit value, so each enum counts
 * up from 0; in OutputType, Assembly is 0 and Custom is 6.
 */
namespace PubSentinelUI.Pages
{
    //----------------------------------------------------------------
    public enum OutputType
    {
        Assembly,
        Image,
        Layers,
        Mesh,
        Part,
        PMI,
        Custom
    }

    //----------------------------------------------------------------
    public enum OutputFormatType
    {
        xml,
        csv,
        xls,
        // Mesh outputs (JobConvAction stores every mesh as ASCII).
        ASCII
    }

    //----------------------------------------------------------------
    public enum OutputFormatImageType
    {
        Bmp,
        Jpg,
        Gif,
        Tiff,
        Png
    }

    //----------------------------------------------------------------
    public enum OutputCadType
    {
        PDF,
        STEP,
        PRC
    }
}
