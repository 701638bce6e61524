/*
 * Builds Part objects from files on disk. For each file it optionally loads a mesh and a bitmap,
 * then builds a property set and identifies the part by a Uri made from the file's full path. The
 * list method calls CreatePart once per file, in the input order.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

namespace ObnoLio
{
    /// <summary>
    /// Creates parts from CAD files in the file system.
    /// </summary>
    [Serializable]
    public class FileSystemPartFactory : PartFactory
    {
        public DelegateCreatePart GetDelegateCreatePart()
        {

            // Wraps CreatePart, bound to this instance, as a DelegateCreatePart.
            return new DelegateCreatePart(CreatePart);
        }


        public Part CreatePart(FileInfo fileInfo, Boolean generateMesh, Boolean generateImage, Boolean generateDetailedProperties)
        {
            Mesh mesh = null;

            // The mesh and the bitmap stay null when they are not requested, so the Part is built
            // without them.
            if (generateMesh == true) mesh = MeshLoader.LoadFromCADFile(fileInfo);


            Bitmap bitmap = null;
            if (generateImage == true) bitmap = ImageLoader.LoadBitmapFromCADFile(fileInfo);

            PropertySet propertySet = null;
            FileSystemPropertySetFactory propertySetFactory = new FileSystemPropertySetFactory();
            propertySet = propertySetFactory.CreatePropertySet(fileInfo, generateDetailedProperties);


            // FullName is an absolute path, which Uri accepts as a file URI.
            Uri partUri = new Uri(fileInfo.FullName);
            Part part = new Part(partUri, propertySet, mesh, bitmap);

            return part;
        }

        public ArrayList CreatePartsFromFileInfoList(ArrayList fileInfoList, Boolean generateMesh, Boolean generateImage, Boolean generateDetailedProperties)
        {
            ArrayList partsList = new ArrayList();

            Part newPart;

            // An exception while creating any one part ends the whole call, and no partial list is
            // returned.
            foreach (FileInfo currentFileInfo in fileInfoList)
            {
                newPart = CreatePart(currentFileInfo, generateMesh, generateImage, generateDetailedProperties);
                partsList.Add(newPart);
            }

            return partsList;
        }
	
    }
}
