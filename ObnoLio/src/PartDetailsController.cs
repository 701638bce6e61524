/*
 * Holds a part's name, surface area, volume and bounding extent lengths along X, Y and Z. The
 * values are filled in one of two ways: by loading and measuring a mesh from a CAD file, or by
 * copying numbers already stored in a part's signature. The properties are plain get/set pairs
 * with no checks.
 */
using System.IO;

namespace ObnoLio
{
    public class PartDetailsController
    {
        private string name;
        private double area;
        private double volume;
        private double maxX;
        private double maxY;
        private double maxZ;

        /// <summary>
        /// Loads the mesh through MeshLoader and takes area, volume and the extent lengths from it,
        /// so every construction reads the file again.
        /// </summary>
        public PartDetailsController(FileInfo fileInfo)
        {
            this.Name = fileInfo.Name;
            Mesh mesh = MeshLoader.LoadFromCADFile(fileInfo);
            this.Area = mesh.Area;
            this.Volume = mesh.Volume;
            this.MaxX = mesh.Extents.XLength;
            this.MaxY = mesh.Extents.YLength;
            this.MaxZ = mesh.Extents.ZLength;
        }

        public PartDetailsController(Part inPart)
        {
            this.Name = inPart.PropertySet.GetValue("Name");
            // Reads fixed slots of criteriaValues: 10 for area, 12 for volume and 15 to 17 for the
            // X, Y and Z extents, so the array must hold at least 18 values.
            Area = inPart.Signature.criteriaValues[10];
            Volume = inPart.Signature.criteriaValues[12];
            MaxX = inPart.Signature.criteriaValues[15];
            MaxY = inPart.Signature.criteriaValues[16];
            MaxZ = inPart.Signature.criteriaValues[17];
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        
        public double Area
        {
            get
            {
                return area;
            }
            set 
            {
                area = value;
            }
        }
                                
        public double Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
            }
        }
        
        public double MaxX
        {
            get
            {
                return maxX;
            }
            set
            {
                maxX = value;
            }
        }
        
        public double MaxY
        {
            get
            {
                return maxY;
            }
            set 
            {
                maxY = value;
            }
        }
        
        public double MaxZ
        {
            get
            {
                return maxZ;
            }
            set
            {
                maxZ = value;
            }
        }
    }
}
