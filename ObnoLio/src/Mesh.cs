/*
 * Holds a triangle mesh as vertex, face and unit face-normal arrays and derives geometry from
 * them. The bounding box is refreshed on construction and translation, while volume, surface area
 * and the centres of volume and area are computed lazily and cached behind flags. Mutating methods
 * clear the flags they affect. Scaling and centring return new meshes built through the
 * constructor. Translate, MoveToOrigin, WeldVertices and Orient change this mesh in place, and
 * welding also renumbers the faces.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for Mesh.
	/// </summary>

	[Serializable()]
	[ServiceContract]
	public class Mesh : ICloneable
	{
		#region Public Methods
		/// <summary>
		/// Stores new array objects made by Clone, not the caller's arrays; null vertices, normals
		/// or faces throw. An empty normals array means the normals are computed here. Extents come
		/// last because they are built from the copied vertices.
		/// </summary>
		public Mesh(Vertex[] inVertices, 
			UnitFaceNormal[] inUnitFaceNormals, 
			Face[] inFaces)
		{
			vertices = (Vertex[])inVertices.Clone();

			faces = (Face[])inFaces.Clone();

			// calculate face normals if not passed in
			if(inUnitFaceNormals.Length!=0)
				unitFaceNormals = (UnitFaceNormal[])inUnitFaceNormals.Clone();
			else
			{
				// Each face gets one normal, stored at the face's own index: the cross product of
				// (v1-v0) and (v2-v1), divided by its length. For example, (0,0,0), (1,0,0),
				// (0,1,0) gives (0,0,1). The faces' Normal fields are not touched here.
				unitFaceNormals = new UnitFaceNormal[faces.Length];

				for(int faceIndex = 0; faceIndex < faces.Length; faceIndex++)
				{
					UInt32 v0 = faces[faceIndex].V0;
					UInt32 v1 = faces[faceIndex].V1;
					UInt32 v2 = faces[faceIndex].V2;

					//cross product of v1-v0 and v2-v0

					float x0 = vertices[v0].X;
					float y0 = vertices[v0].Y;
					float z0 = vertices[v0].Z;

					float x1 = vertices[v1].X;
					float y1 = vertices[v1].Y;
					float z1 = vertices[v1].Z;

					float x2 = vertices[v2].X;
					float y2 = vertices[v2].Y;
					float z2 = vertices[v2].Z;

					float x1minus0 = x1 - x0;
					float y1minus0 = y1 - y0;
					float z1minus0 = z1 - z0;

					float x2minus1 = x2 - x1;
					float y2minus1 = y2 - y1;
					float z2minus1 = z2 - z1;

					// need this to be a normalised cross product so as to specify direction. The normalised cross product is the direction vector
					float dx = y1minus0*z2minus1-z1minus0*y2minus1;
					float dy = z1minus0*x2minus1-x1minus0*z2minus1;
					float dz = x1minus0*y2minus1-y1minus0*x2minus1;

					float normalising = (float)Math.Sqrt(dx*dx + dy*dy + dz*dz);

					dx = dx/normalising;
					dy = dy/normalising;
					dz = dz/normalising;

					unitFaceNormals[faceIndex].Dx = dx;
					unitFaceNormals[faceIndex].Dy = dy;
					unitFaceNormals[faceIndex].Dz = dz;
				}
			}

			FacesAdjacentFacesList = new ArrayList();
				
			VerticesAdjacentFacesList = new ArrayList();

			CalculateExtents();
		}

		#region Public data accessors
		[DataMember()]
		public Extents Extents
		{
			get
			{
				return extents.Clone(); //We probably want to return a copy of it
			}
			set
			{
				extents = value;
			}
		}
		/// <summary>
		/// These setters put the given array in place as it is; extents and any cached volume, area
		/// or centre stay as they were.
		/// </summary>
		[DataMember()]
		public Face[] Faces
		{
			get
			{
				return faces;
			}
			set
			{
				faces = value;
			}
		}
		[DataMember()]
		public UnitFaceNormal[] UnitFaceNormals
		{
			get
			{
				return unitFaceNormals;
			}
			set
			{
				unitFaceNormals = value;
			}
		}
		[DataMember()]
		public Vertex[] Vertices
		{
			get
			{
				return vertices;
			}
			set
			{
				vertices = value;
			}
		}

		[DataMember()]
		public string Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
			}
		}
		#endregion
		
		#region Changing Mesh object
		/// <summary>
		/// Multiplies every coordinate by scale about the origin, so scale 2 maps (1,-3,0.5) to
		/// (2,-6,1). Faces and normals pass through unchanged. Units and the welded or oriented
		/// state are not carried over to the copy.
		/// </summary>
		public Mesh CloneToScale(float scale)
		{
			int numVertices = vertices.Length;
			Vertex[] newVertices = new Vertex[numVertices];

			for(int vertexIndex=0; vertexIndex<numVertices; vertexIndex++)
			{
				newVertices[vertexIndex].X = scale*vertices[vertexIndex].X;
				newVertices[vertexIndex].Y = scale*vertices[vertexIndex].Y;
				newVertices[vertexIndex].Z = scale*vertices[vertexIndex].Z;
			}

			// other data members stay the same
			Mesh newMesh = new Mesh(newVertices, unitFaceNormals, Faces);

			return newMesh;
		}
		
		public Mesh CloneToMaxDimension(float maxSize)
		{
			// The scale makes the longest side of the bounding box equal maxSize; for example,
			// MaxLength 50 and maxSize 10 give 0.2. A zero MaxLength keeps scale 1 and returns an
			// unscaled copy.
			float scale;

			// quick fix for empty parts
			if(extents.MaxLength != 0)
				scale = maxSize/extents.MaxLength;
			else
				scale = 1;

			return CloneToScale(scale);
		}

		public Mesh CloneToMaxDimensionAndCentreByExtents(float maxSize)
		{
			float scale;

			// quick fix for empty parts
			if(extents.MaxLength != 0)
				scale = maxSize/extents.MaxLength;
			else
				scale = 1;

			// Moves the scaled box's midpoint to the origin, using the original extents times
			// scale. For example, X from 2 to 6 with scale 0.5 has midpoint 4, which scales to 2,
			// so deltaX is -2.
			float deltaX = -1*(this.Extents.MaxX + this.Extents.MinX)/2*scale;
			float deltaY = -1*(this.Extents.MaxY + this.Extents.MinY)/2*scale;
			float deltaZ = -1*(this.Extents.MaxZ + this.Extents.MinZ)/2*scale;
			
			Mesh newMesh = CloneToScale(scale);
			newMesh.Translate(deltaX,deltaY,deltaZ);

			return newMesh;
		}
		
		//changes co-ordinates of the vertices (Object data member change)
		public void Translate(float dx, float dy, float dz)
		{
			for (int vertexIndex=0; vertexIndex<vertices.Length; vertexIndex++)
			{
				vertices[vertexIndex].X += dx;
				vertices[vertexIndex].Y += dy;
				vertices[vertexIndex].Z += dz;
			}

			// Translation moves the box and both centres, so extents are recomputed and the centre
			// caches are marked stale; the area and volume caches are left alone.
			CalculateExtents();

			//Reset the centre values
			centreOfAreaIsSet = false;
			centreOfVolumeIsSet = false;
		}
		
		public void MoveToOrigin()
		{
			//need to use centre of MASS
			Vertex[] tempCentre = CentreOfVolume;
			// Reading CentreOfVolume computes it if needed, and Translate then clears that cache
			// so the next read recomputes it at the new position.
			Translate(-tempCentre[0].X, -tempCentre[0].Y, -tempCentre[0].Z);
		}
		#endregion
		#endregion

		#region Private/Protected Methods
		/// <summary>
		/// Resets the box, then widens it vertex by vertex. The lengths and MaxLength are refreshed
		/// inside the loop, so after the last vertex they match the final box. For example, X
		/// values 1, 4, -2 give MinX -2, MaxX 4 and XLength 6.
		/// </summary>
		private void CalculateExtents()
		{
			int noOfVertices = vertices.Length;

			extents.Reset();
				
			for (int vertexIndex = 0; vertexIndex < noOfVertices; vertexIndex++)
			{
				if (vertices[vertexIndex].X < extents.MinX) 
					extents.MinX = vertices[vertexIndex].X;				
		
				if (vertices[vertexIndex].X > extents.MaxX)
					extents.MaxX = vertices[vertexIndex].X;
		
				if (vertices[vertexIndex].Y < extents.MinY) 
					extents.MinY = vertices[vertexIndex].Y;				

				if (vertices[vertexIndex].Y > extents.MaxY)
					extents.MaxY = vertices[vertexIndex].Y;

				if (vertices[vertexIndex].Z < extents.MinZ) 
					extents.MinZ = vertices[vertexIndex].Z;			
					
				if (vertices[vertexIndex].Z > extents.MaxZ)
					extents.MaxZ = vertices[vertexIndex].Z;
					
				extents.XLength = extents.MaxX - extents.MinX;
				extents.YLength = extents.MaxY - extents.MinY;
				extents.ZLength = extents.MaxZ - extents.MinZ;

				extents.MaxLength = Math.Max(Math.Max(extents.XLength, extents.YLength), extents.ZLength);
			}
		}

		private float CalculateVolume()
		{
			float sumOfSignedVolumes = 0;

			for (int faceIndex=0; faceIndex<faces.Length; faceIndex++)//iterate over faces
			{
				UInt32 v0 = faces[faceIndex].V0;
				UInt32 v1 = faces[faceIndex].V1;
				UInt32 v2 = faces[faceIndex].V2;

				float x0 = vertices[v0].X;
				float y0 = vertices[v0].Y;
				float z0 = vertices[v0].Z;

				float x1 = vertices[v1].X;
				float y1 = vertices[v1].Y;
				float z1 = vertices[v1].Z;

				float x2 = vertices[v2].X;
				float y2 = vertices[v2].Y;
				float z2 = vertices[v2].Z;

				// Each face adds the triple product v0·(v1×v2), which is six times the signed
				// volume of the tetrahedron it forms with the origin. For example, the face
				// (1,0,0), (0,1,0), (0,0,1) adds 1, giving 1/6. The sign follows the winding,
				// which is why CalculateOrient clears this cache.
				sumOfSignedVolumes += x0 * (y1 * z2 - z1 * y2)
					+ x1 * (y2 * z0 - z2 * y0)
					+ x2 * (y0 * z1 - z0 * y1);
			}

			volume = sumOfSignedVolumes/6;
			volumeIsSet = true;

			return volume;
		}

		private float CalculateArea()
		{
			// Totals CalculateFaceArea over all faces and caches the result. Face areas change
			// with neither winding nor position, so Orient and Translate leave this cache set.
			float area = 0;

			// sum the faces
			foreach(Face thisFace in Faces)
			{
				area += CalculateFaceArea(thisFace);
			}

			areaIsSet = true;

			this.area = area;

			return area;
		}

		private float CalculateFaceArea(Face thisFace)
		{
			UInt32 v0 = thisFace.V0;
			UInt32 v1 = thisFace.V1;
			UInt32 v2 = thisFace.V2;

			float x0 = vertices[v0].X;
			float y0 = vertices[v0].Y;
			float z0 = vertices[v0].Z;
			float x1 = vertices[v1].X;
			float y1 = vertices[v1].Y;
			float z1 = vertices[v1].Z;
			float x2 = vertices[v2].X;
			float y2 = vertices[v2].Y;
			float z2 = vertices[v2].Z;

			float x1minus0 = x1 - x0;
			float y1minus0 = y1 - y0;
			float z1minus0 = z1 - z0;

			float x2minus0 = x2 - x0;
			float y2minus0 = y2 - y0;
			float z2minus0 = z2 - z0;

			// need this to be a normalised cross product so as to specify direction. The normalised cross product is the direction vector
			float dx = y1minus0*z2minus0-z1minus0*y2minus0;
			float dy = z1minus0*x2minus0-x1minus0*z2minus0;
			float dz = x1minus0*y2minus0-y1minus0*x2minus0;

			// Half the length of the cross product of two edges; for example, (0,0,0), (1,0,0),
			// (0,1,0) gives length 1 and area 0.5.
			float faceArea = 0.5F*(float)Math.Sqrt(dx*dx + dy*dy + dz*dz);
			
			return faceArea;
		}

		private Vertex[] CalculateCentreOfVolume()
		{
			//(1/(Sum(6*v)) * (Sum(v*Sum(v0^2 + v1^2 + v2^2 + v0(v1+v2+v1)))))
			float xCentroidPartSum = 0;
			float yCentroidPartSum = 0;
			float zCentroidPartSum = 0;

			for (int faceIndex=0; faceIndex<faces.Length; faceIndex++)//iterate over faces
			{
				UInt32 v0 = faces[faceIndex].V0;
				UInt32 v1 = faces[faceIndex].V1;
				UInt32 v2 = faces[faceIndex].V2;

				float x0 = vertices[v0].X;
				float y0 = vertices[v0].Y;
				float z0 = vertices[v0].Z;

				float x1 = vertices[v1].X;
				float y1 = vertices[v1].Y;
				float z1 = vertices[v1].Z;

				float x2 = vertices[v2].X;
				float y2 = vertices[v2].Y;
				float z2 = vertices[v2].Z;

				float x1minus0 = x1 - x0;
				float y1minus0 = y1 - y0;
				float z1minus0 = z1 - z0;

				float x2minus0 = x2 - x0;
				float y2minus0 = y2 - y0;
				float z2minus0 = z2 - z0;

				// need this to be a normalised cross product so as to specify direction. The normalised cross product is the direction vector
				float dx = y1minus0*z2minus0-z1minus0*y2minus0;
				float dy = z1minus0*x2minus0-x1minus0*z2minus0;
				float dz = x1minus0*y2minus0-y1minus0*x2minus0;

				// The cross product is not divided by its length here, so its length is twice the
				// face area. On each axis, the face adds that component times the sum of the
				// squares and pairwise products of its three coordinates on that axis.
				float faceTerm = dx * (x0*x0+x1*x1+x2*x2+x0*x1+x0*x2+x1*x2);
				xCentroidPartSum += faceTerm;

				faceTerm = dy * (y0*y0+y1*y1+y2*y2+y0*y1+y0*y2+y1*y2);
				yCentroidPartSum += faceTerm;

				faceTerm = dz * (z0*z0+z1*z1+z2*z2+z0*z1+z0*z2+z1*z2);
				zCentroidPartSum += faceTerm;
			}

			Vertex[] newVertices = new Vertex[1];
			float meshVolume = Volume;

			// Reading Volume may run CalculateVolume first. When the volume is zero or negative,
			// the returned single vertex keeps its default coordinates, yet the cache is still
			// marked as set.
			if(meshVolume > 0)
			{
				newVertices[0].X = xCentroidPartSum/(24*meshVolume);
				newVertices[0].Y = yCentroidPartSum/(24*meshVolume);
				newVertices[0].Z = zCentroidPartSum/(24*meshVolume);
			}

			centreOfVolumeIsSet = true;
			centreOfVolume = newVertices;

			return centreOfVolume;
		}

		private Vertex[] CalculateCentreOfArea() 
		{
			//((Sum(mean(v0,v1,v2)*area(v)))/area)
			float sumOfAreaVertices = 0;

			float xCentroidPartSum = 0;
			float yCentroidPartSum = 0;
			float zCentroidPartSum = 0;

			for (int faceIndex=0; faceIndex<faces.Length; faceIndex++)
			{
				UInt32 v0 = faces[faceIndex].V0;
				UInt32 v1 = faces[faceIndex].V1;
				UInt32 v2 = faces[faceIndex].V2;

				float v0x = vertices[v0].X;
				float v0y = vertices[v0].Y;
				float v0z = vertices[v0].Z;
				float v1x = vertices[v1].X;
				float v1y = vertices[v1].Y;
				float v1z = vertices[v1].Z;
				float v2x = vertices[v2].X;
				float v2y = vertices[v2].Y;
				float v2z = vertices[v2].Z;

				float x1minus0 = v1x - v0x;
				float y1minus0 = v1y - v0y;
				float z1minus0 = v1z - v0z;

				float x2minus0 = v2x - v0x;
				float y2minus0 = v2y - v0y;
				float z2minus0 = v2z - v0z;

				// need this to be a normalised cross product so as to specify direction. The normalised cross product is the direction vector
				float dx = y1minus0*z2minus0-z1minus0*y2minus0;
				float dy = z1minus0*x2minus0-x1minus0*z2minus0;
				float dz = x1minus0*y2minus0-y1minus0*x2minus0;

				float area = 0.5F*(float)Math.Sqrt(dx*dx + dy*dy + dz*dz);
				
				sumOfAreaVertices += area;
				// Each face adds its area times the sum of its three corners. Dividing by 3 times
				// the total area then gives the area-weighted mean of the face centroids. For
				// example, one face of area 2 whose x values sum to 3 adds 6, and 6/(3*2) = 1.
				xCentroidPartSum += area * (v0x+v1x+v2x);
				yCentroidPartSum += area * (v0y+v1y+v2y);
				zCentroidPartSum += area * (v0z+v1z+v2z);
			}

			Vertex[] newVertices = new Vertex[1];

			if(sumOfAreaVertices > 0)
			{
				newVertices[0].X = xCentroidPartSum/(3*sumOfAreaVertices);
				newVertices[0].Y = yCentroidPartSum/(3*sumOfAreaVertices);
				newVertices[0].Z = zCentroidPartSum/(3*sumOfAreaVertices);
			}

			centreOfAreaIsSet = true;
			centreOfArea = newVertices;

			return centreOfArea;
		}


		// needs a separate welding process written for many to one welds and one one to many welds
		private void CalculateWeldVertices(double tolerance)
		{
			// need this check so that don't re-weld a part with a larger tolerance and loose information
			if(isWelded && tolerance < WeldedTolerance)
				return;

			// Merges vertices that are within tolerance on every axis and rewrites the faces to
			// use the merged list. indices_ holds each vertex's parent. A vertex that is its own
			// parent survives; the others are dropped and redirected to their parent.
			uint vertexCount = (uint)vertices.Length;

			//For each vertex store its parent
			uint[] indices_ = new uint[vertices.Length];
			// this is the class that we can use to sort the list
			ArrayList tempVertices = new ArrayList();
			
			//New storage buffer
			double[] newVertices = new double[vertices.Length * 3];
			for(int x=0; x<vertexCount*3; x+=3)// copy values from Vertex class to a double array with length 3
			{
				newVertices[x] = vertices[x/3].X;
				newVertices[x+1] = vertices[x/3].Y;
				newVertices[x+2] = vertices[x/3].Z;
			}

			uint i,j;
			//Build temporary storage - note sorted by x
			for(i=0; i<vertexCount; i++)
			{
				double x = newVertices[3*i];
				double y = newVertices[3*i+1];
				double z = newVertices[3*i+2];
				SortingVertex vertex = new SortingVertex(x,y,z,i);
				
				tempVertices.Add(vertex);
				
				indices_[i] = i;//No reference yet so it is a parent to itself
			}

			// The break below relies on this order being ascending by x: once the x gap passes
			// tolerance, no later vertex can match.
			VertexComparer vc = new VertexComparer();
			tempVertices.Sort(vc);

			for(i=0; i<vertexCount; i++)
			{
				SortingVertex ti, tj;
				ti = (SortingVertex)tempVertices[(int)i];
				// Only vertices that are still their own parent start a group or can be claimed.
				// So every child points directly at a surviving parent, and no chains form.
				if(indices_[ti.index] != ti.index)
					continue;//Not a parent so no need to worry

				//Set parent candidate - ensures ti is the parent
				for(j=i+1; j<vertexCount; j++)
				{
					tj = (SortingVertex)tempVertices[(int)j];
					//Is parent type
					if(indices_[tj.index] == tj.index)
					{
						double dx = Math.Abs(ti.x-tj.x);
						double dy = Math.Abs(ti.y-tj.y);
						double dz = Math.Abs(ti.z-tj.z);

						// if they get to far apart, start a new set
						if(dx > tolerance)
							break;//We have gone past the possible matches - rest will differ by atleast x
						
						//test for close-ness
						if(dy <= tolerance && dz <= tolerance)
							indices_[tj.index] = ti.index;
					}
				}
			}

			//Calculate offsets
			uint[] offsets = new uint[vertexCount];
			// offsets[i] counts the children with a lower index than i, which is how far parent i
			// moves down once the children are removed. For example, vertex 2 merged into 0 gives
			// indices_ [0,1,0,3] and offsets [0,0,0,1], so vertex 3 becomes 2 and three vertices
			// remain.
			uint offset = 0;
			for(i=0; i<vertexCount; i++)
			{
				offsets[i] = offset;
				if(indices_[i] != i)
					offset++;
			}
			//Compress childless
			uint uniqueVertexCount = vertexCount - offset;
			//Only parents remain
			double[] uniqueVertices = new double[3*uniqueVertexCount];//Size uses the unique count

			uint j1 = 0;
			for(i=0; i < vertexCount; i++)
			{
				if(indices_[i] == i)//Parent
				{
					uniqueVertices[3*j1] = vertices[i].X;
					uniqueVertices[3*j1+1] = vertices[i].Y;
					uniqueVertices[3*j1+2] = vertices[i].Z;
					j1++;
				}
			}

			//Patch up triangles
			uint[] newTriangles = new uint[faces.Length*3];
			uint triangleCount = (uint)newTriangles.Length;
			for(i = 0; i < triangleCount; i += 3)
			{
				newTriangles[i] = faces[i / 3].V0;
				newTriangles[i + 1] = faces[i / 3].V1;
				newTriangles[i + 2] = faces[i / 3].V2;
			}

			for(i=0; i < faces.Length*3; i++)//3 parents per triange
			{

				uint index = newTriangles[i];
				// Each face corner is mapped to its parent, then shifted by that parent's offset
				// into the compacted list.
				uint parent = indices_[index];
				uint offs = offsets[parent];
				newTriangles[i] = parent - offs;
			}

			int vl = uniqueVertices.Length;
			int tl = newTriangles.Length;
			Vertex[] finalVertices = new Vertex[vl/3];
			Face[] finalFaces = new Face[tl/3];

			for(int k=0; k<vl; k+=3)
			{
				finalVertices[k/3].X = (float)uniqueVertices[k];
				finalVertices[k/3].Y = (float)uniqueVertices[k+1];
				finalVertices[k/3].Z = (float)uniqueVertices[k+2];
			}

			for(int k=0; k<tl; k+=3)
			{
				finalFaces[k/3].V0 = newTriangles[k];
				finalFaces[k/3].V1 = newTriangles[k+1];
				finalFaces[k/3].V2 = newTriangles[k+2];
				// Each rebuilt face's Normal becomes its own face index; the unitFaceNormals array
				// itself is not rebuilt.
				finalFaces[k/3].Normal = (uint)k/3;
			}

			// Only the arrays and the weld state change here; cached extents, volume, area and
			// centres are left as they were.
			vertices = finalVertices;
			faces = finalFaces;

			isWelded = true;
			WeldedTolerance = tolerance;
		}

		private void CalculateOrient()
		{
			// Reaches each face's normal through its Normal index and compares it with the unit
			// cross product of the face's winding. If the angle between them exceeds 90 degrees,
			// V1 and V2 are swapped to reverse the winding. Faces whose cross product is zero stay
			// as they are.
			for(int faceIndex = 0; faceIndex < faces.Length; faceIndex++)
			{
				//need to define surface windings
				UInt32 v0 = faces[faceIndex].V0;
				UInt32 v1 = faces[faceIndex].V1;
				UInt32 v2 = faces[faceIndex].V2;

				UInt32 faceNormalIndex = faces[faceIndex].Normal;

				float v0x = vertices[v0].X;
				float v0y = vertices[v0].Y;
				float v0z = vertices[v0].Z;

				float v1x = vertices[v1].X;
				float v1y = vertices[v1].Y;
				float v1z = vertices[v1].Z;

				float v2x = vertices[v2].X;
				float v2y = vertices[v2].Y;
				float v2z = vertices[v2].Z;


				float normalX = unitFaceNormals[faceNormalIndex].Dx;
				float normalY = unitFaceNormals[faceNormalIndex].Dy;
				float normalZ = unitFaceNormals[faceNormalIndex].Dz;

				// get the cross product

				float v1minus0x = v1x - v0x;
				float v1minus0y = v1y - v0y;
				float v1minus0z = v1z - v0z;

				float v2minus1x = v2x - v1x;
				float v2minus1y = v2y - v1y;
				float v2minus1z = v2z - v1z;

				float crossProductX = v1minus0y * v2minus1z - v1minus0z * v2minus1y;
				float crossProductY = v1minus0z * v2minus1x - v1minus0x * v2minus1z;
				float crossProductZ = v1minus0x * v2minus1y - v1minus0y * v2minus1x;

				// normalise to a unit vector
				float normalising = (float)Math.Sqrt(crossProductX*crossProductX + crossProductY*crossProductY + crossProductZ*crossProductZ);

				if(normalising > 0)
				{
					crossProductX /= normalising;
					crossProductY /= normalising;
					crossProductZ /= normalising;

					float normalMagnitude = (float)Math.Sqrt(normalX*normalX+normalY*normalY+normalZ*normalZ);
							
					float dotProductXYZ = (crossProductX * normalX + crossProductY * normalY + crossProductZ * normalZ);

					float cosTheta = dotProductXYZ / normalMagnitude;

					// Rounding can push the value just outside [-1, 1], where Math.Acos returns
					// NaN and the test below would never swap.
					if(cosTheta > 1)
						cosTheta = 1;
					else if(cosTheta < -1)
						cosTheta = -1;

					float radTheta = (float)Math.Acos(cosTheta);

					if(radTheta > Math.PI/2)
					{
						faces[faceIndex].V1 = v2;
						faces[faceIndex].V2 = v1;
					}
				}
			}		
		
			// Swapping corners flips the sign of each face's volume and centre-of-volume terms, so
			// those caches are cleared.
			volumeIsSet = false;
			centreOfVolumeIsSet = false;
			orientIsSet = true;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Welds only once: after the first call, isWelded blocks further welding whatever
		/// tolerance is passed.
		/// </summary>
		public void WeldVertices(double tolerance)
		{
			//removed cache for this as it takes up to much space (timing was not affected)
			if(!isWelded)
				CalculateWeldVertices(tolerance);
		}
		
		public void Orient()
		{
			// Runs once per mesh, and only when there are normals to compare against.
			if(!orientIsSet && unitFaceNormals.Length!=0)
				CalculateOrient();
		}

		/// <summary>
		/// The constructor gives the copy its own arrays and fresh extents; cached values, the
		/// welded and oriented flags and units start afresh.
		/// </summary>
		public object Clone()
		{
			Mesh newMesh = new Mesh(vertices, unitFaceNormals, faces);

			return newMesh;
		}
		#endregion

		#region Data Accessors
		/// <summary>
		/// Volume, Area and the two centres are computed on first read and cached until a method
		/// clears the matching flag.
		/// </summary>
		public float Volume
		{
			get
			{
				if(!volumeIsSet)
					CalculateVolume();
				return volume;
			}
		}
		public float Area
		{
			get
			{
				if(!areaIsSet)
					CalculateArea();
				return area;
			}
		}
		public Vertex[] CentreOfVolume
		{
			get
			{
				if(!centreOfVolumeIsSet)
					CalculateCentreOfVolume();
				return centreOfVolume;
			}
		}
		public Vertex[] CentreOfArea
		{
			get
			{
				if(!centreOfAreaIsSet)
					CalculateCentreOfArea();
				return centreOfArea;
			}
		}
		#endregion

		#region Private/Protected Data Members
		private Vertex[] vertices;
		private UnitFaceNormal[] unitFaceNormals;
		private Face[] faces;
		private Extents extents;
		private float volume;
		private bool volumeIsSet;
		private float area;
		private bool areaIsSet;
		private Vertex[] centreOfVolume;
		private bool centreOfVolumeIsSet;
		private Vertex[] centreOfArea;
		private bool centreOfAreaIsSet;
		private bool orientIsSet;
		
		/// <summary>
		/// CalculateWeldVertices records its tolerance here once welding is done, and when already
		/// welded it returns early for any smaller tolerance.
		/// </summary>
		private double WeldedTolerance = Double.MaxValue;
		private bool isWelded;

		public ArrayList FacesAdjacentFacesList;
		public ArrayList VerticesAdjacentFacesList;

		private string units = "";
		#endregion
	}
}
