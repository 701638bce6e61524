using System;
using System.Drawing;
using System.IO;

namespace ObnoLio
{
    /// <summary>
    /// This class contains image loaders for loading images from file.
    /// It has methods intended to load the CAD thumbnails and GIF images (which we have espechially created for the purpose of speeding up the loading of images to the application).
    /// </summary>
    public class ImageLoader
    {
        /// <summary>
        /// This method is an image loader for CAD data.
        /// It will return a bitmap if the inFileInfo is pointing at a SolidWorks part file (SLDPRT) or Assemble file (SLDASM).
        /// </summary>
        // Input:	An instance of the .net class FileInfo for the FileInfo object that represents a CAD file.
        //Returns:	A bitmap object. If the GetThumbNail function of the thumbnail cretor was unable to load a thumbnail nethier from the create thumbnail portion of memory, neither directly from the file, the bitmap will be null.
        public static Bitmap LoadBitmapFromCADFile(FileInfo inFileInfo)
        {
            // Stays null whenever the file type is skipped or any step throws, because every
            // exception in this method is swallowed.
            Bitmap resultBitmap = null; //The result bitmap will be loaded and later returned.
            string xInputFileName = inFileInfo.FullName;
            try
            {
                // Only drawing files go through the SolidWorks extract component. STL files get no
                // thumbnail, and every other extension goes through ThumbnailCreator.
                if (inFileInfo.Extension.ToLower() == ".slddrw")
                {
                    //Extacting the bitmap using sw_extractbitmap.dll provided by SolidWorkss.
                    string xDestinationPath = System.IO.Path.GetTempFileName();
                    SW_EXTRACTBITMAPLib.ISolidWorks_ExtractBitmap xISolidWorks_ExtractBitmap = new SW_EXTRACTBITMAPLib.SolidWorks_ExtractBitmapClass();
                    // Asks for a 200 by 200 bitmap. A return code of 0 is the only case that reads
                    // the temp file.
                    int rc = xISolidWorks_ExtractBitmap.ExtractBitmap(xInputFileName, xDestinationPath, 200, 200);
                    if (rc == 0)
                    {
                        //When the bitmap is loaded from file it will be locked. It would not be possible to delete the file, unless we copy it to new bitmap just like done in the following lines.

                        Bitmap xTmpBitmap = new Bitmap(xDestinationPath);
                        // Copying into a new Bitmap frees the lock that the file-backed bitmap
                        // holds, so the temp file can be deleted below.
                        resultBitmap = new Bitmap(xTmpBitmap);
                        xTmpBitmap.Dispose();
                    }
                    // The temp file is deleted whatever the return code was, because
                    // GetTempFileName always creates it.
                    try
                    {
                        File.Delete(xDestinationPath);
                    }
                    catch (FileNotFoundException)
                    {
                        //No problem, the temp file will just not be deleted.
                    }
                }
                else
                {
                    // STL files are skipped here, so their result stays null.
                    if (inFileInfo.Extension.ToLower() != ".stl")
                    {
                        ThumbnailCreator xThumbnailCreator = new ThumbnailCreator();
                        resultBitmap = xThumbnailCreator.GetThumbNail(inFileInfo.FullName);
                    }
                }
            }
            catch (Exception)
            {

            }
            return resultBitmap;
        }

        /// <summary>
        /// This method will return a GIF image as an array of bytes that can be saved into the database. It will return an array of null if the Bitmap is null.
        /// </summary>
        /// <param name="inBitmap">The bitmap to save as a GIF</param>
        /// <returns>The GIF as an array of bytes.</returns>
        public static byte[] GetGifDataFromBitmap(Bitmap inBitmap)
        {
            // Stays null for a null bitmap or on any failure, so callers storing the result must
            // accept null.
            byte[] resultGifData = null;
            if (inBitmap != null)
            {
                try
                {
                    // This is a fixed name in the temp folder, so concurrent calls would share and
                    // overwrite the same file.
                    String xDataFileName = Path.GetTempPath() + "tmpFile.imagess";

                    // The bitmap is re-encoded as GIF, so colours are reduced to the GIF palette.
                    inBitmap.Save(xDataFileName, System.Drawing.Imaging.ImageFormat.Gif);

                    FileInfo xImageFile = new FileInfo(xDataFileName);
                    resultGifData = new byte[xImageFile.Length];
                    // ReadAllBytes returns a fresh array, so the allocation on the previous line
                    // is replaced.
                    resultGifData = File.ReadAllBytes(xDataFileName);

                    File.Delete(xDataFileName);
                }
                catch
                {
                }
            }
            return resultGifData;
        }
        /// <summary>
        /// This method creates a Bitmap from a FileInfo instance that is pointing at a GIF file.
        /// </summary>
        /// <param name="inFileInfo">The file info instance representing the GIF file</param>
        /// <returns>The Bitmap object</returns>
        public static Bitmap LoadBitmapFromGifFile(FileInfo inFileInfo)
        {
            // A null FileInfo, like an unreadable file, gives null rather than an exception.
            if (inFileInfo != null)
            {
                Bitmap resultBitmap = null;
                try
                {
                    // The Bitmap copy comes from the image that Image.FromFile returned.
                    using (Image xImage = Image.FromFile(inFileInfo.FullName))
                    {
                        resultBitmap = new Bitmap(xImage);
                    }
                }
                catch
                {
                }
                return resultBitmap;
            }
            return null;
        }

        /// <summary>
        /// This method converts the array of binary data into a Bitmap. 
        /// The data from an instance of the Part class' ThumbData attribute is an array of 'bytes' representing a GIF file.
        /// </summary>
        /// <param name="inData">The array of bytes</param>
        /// <returns>The Bitmap image</returns>
        public static Bitmap LoadBitmapFromGifData(byte[] inData)
        {
            Bitmap resultBitmap = null;
            // Null data gives a null bitmap. Data that is not a decodable image also gives null,
            // because the exception is swallowed.
            if (inData != null)
            {
                try
                {
                    String xInitPath = Path.GetTempPath();
                    // This is a fixed temp file name, separate from the one GetGifDataFromBitmap
                    // uses, but shared by all calls to this method.
                    String xDataFileName = xInitPath + "tmpImageFile.imagess";


                    File.WriteAllBytes(xDataFileName, inData);

                    // The image is disposed after copying so that its file lock is released before
                    // the delete below.
                    using (Image xImage = Image.FromFile(xDataFileName))
                    {
                        resultBitmap = new Bitmap(xImage);
                    }
                    // If decoding throws, this delete is skipped and the temp file remains.
                    File.Delete(xDataFileName);

                }
                catch
                {
                }
            }
            return resultBitmap;
        }
    }
}
