// Stands in for the ssqh Qhull wrapper's mesh type (flat vertex, face normal and triangle index
// arrays), which can't be had here.
namespace ssqh
{
    public class QhullMesh
    {
        public QhullMesh(double[] verts, double[] normals, uint[] faces)
        {
            Vertices = verts;
            FaceNormals = normals;
            Faces = faces;
        }

        /// <summary>x, y, z of each vertex.</summary>
        public double[] Vertices { get; private set; }

        /// <summary>Unit normal of each face, three values a face.</summary>
        public double[] FaceNormals { get; private set; }

        /// <summary>Three vertex indices a face.</summary>
        public uint[] Faces { get; private set; }
    }
}
