/*
 * Computes the convex hull of a mesh with the ssqh Qhull wrapper. GetConvexHull flattens the
 * mesh's vertices, face normals and face vertex indices into arrays of three values per item. It
 * passes these arrays to a QhullController and rebuilds a Mesh from the flat arrays it returns.
 */
using System;
using ssqh;

namespace ObnoLio
{
	public class QHullManager
	{
		public QHullManager()
		{
		}

		public static Mesh GetConvexHull(Mesh inMesh)
		{
            // With no vertices, Qhull is skipped and a new Mesh is built over the same arrays.
            if (inMesh.Vertices.Length == 0)
                return new Mesh(inMesh.Vertices, inMesh.UnitFaceNormals, inMesh.Faces);
			
			QhullController.minitialize();
			QhullController.mterminate();

			// calc convex hull
			ssqh.QhullController quhullController = new ssqh.QhullController();
			
			// Set initial data
			int numVerts = inMesh.Vertices.Length;
			int numFaces = inMesh.Faces.Length;

			// Vertex i fills verts[3i] to verts[3i+2]. Face j fills faces and faceNormals at 3j to
			// 3j+2, taking its normal from UnitFaceNormals[j], so there must be at least one
			// normal per face.
			double[] verts = new double[numVerts * 3];
			double[] faceNormals = new double[numFaces * 3];
			uint[] faces = new uint[numFaces * 3];

			for (int i = 0; i < (numVerts * 3); i += 3)
			{
				verts[i] = inMesh.Vertices[i / 3].X;
				verts[i + 1] = inMesh.Vertices[i / 3].Y;
				verts[i + 2] = inMesh.Vertices[i / 3].Z;
			}

			for (int i = 0 ; i < (numFaces * 3); i+=3 )
			{
				faces[i] = inMesh.Faces[i/3].V0;
				faces[i + 1] = inMesh.Faces[i/3].V1;
				faces[i + 2] = inMesh.Faces[i/3].V2;
				faceNormals[i] = inMesh.UnitFaceNormals[i/3].Dx;
				faceNormals[i + 1] = inMesh.UnitFaceNormals[i/3].Dy;
				faceNormals[i + 2] = inMesh.UnitFaceNormals[i/3].Dz;
			}
			// Calc Hull and Convert back into local format

			QhullMesh qHullMesh = new QhullMesh(verts, faceNormals, faces);

			QhullMesh qHullMeshHull = quhullController.CreateConvexHull(qHullMesh);

			// These are counts of values, not items; dividing by 3 gives items, e.g. 24 values
			// make 8 vertices. Faces is read with the FaceNormals count, so both arrays must be
			// the same length.
			numVerts = qHullMeshHull.Vertices.Length;
			numFaces = qHullMeshHull.FaceNormals.Length;

			Vertex[] verticesHull = new Vertex[numVerts / 3];
			UnitFaceNormal[] unitFaceNormalsHull = new UnitFaceNormal[numFaces / 3];
			Face[] facesHull = new Face[numFaces / 3];

			for (int i = 0; i < numVerts; i += 3)
			{
				// Qhull's doubles are narrowed to float here.
				verticesHull[i / 3].X = (float)qHullMeshHull.Vertices[i];
				verticesHull[i / 3].Y = (float)qHullMeshHull.Vertices[i + 1];
				verticesHull[i / 3].Z = (float)qHullMeshHull.Vertices[i + 2];
			}

			for (int i = 0; i < numFaces; i += 3)
			{
				unitFaceNormalsHull[i / 3].Dx = (float)qHullMeshHull.FaceNormals[i];
				unitFaceNormalsHull[i / 3].Dy = (float)qHullMeshHull.FaceNormals[i + 1];
				unitFaceNormalsHull[i / 3].Dz = (float)qHullMeshHull.FaceNormals[i + 2];
				facesHull[i / 3].V0 = qHullMeshHull.Faces[i];
				facesHull[i / 3].V1 = qHullMeshHull.Faces[i + 1];
				facesHull[i / 3].V2 = qHullMeshHull.Faces[i + 2];
				// Normals and faces are rebuilt in the same order, so each face points at the
				// normal with its own index.
				facesHull[i / 3].Normal = (uint)(i / 3);
			}

			Mesh convexHullMesh = new Mesh(verticesHull, unitFaceNormalsHull, facesHull);
			return convexHullMesh;
		}
	}
}
