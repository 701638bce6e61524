// Stands in for the ssqh Qhull wrapper's controller, which can't be had here: a 3D convex hull
// built incrementally (start from a tetrahedron, add each outside point by replacing the faces
// it sees with a fan from their horizon). Flat or line-like input gives an empty hull.
using System;
using System.Collections.Generic;

namespace ssqh
{
    public class QhullController
    {
        public static void minitialize()
        {
        }

        public static void mterminate()
        {
        }

        /// <summary>
        /// The hull of the mesh's vertices as outward-wound triangles with unit normals; only
        /// the hull's own vertices are returned.
        /// </summary>
        public QhullMesh CreateConvexHull(QhullMesh mesh)
        {
            List<double[]> points = UniquePoints(mesh.Vertices);
            List<int[]> faces = BuildHull(points);
            if (faces == null)
                return new QhullMesh(new double[0], new double[0], new uint[0]);

            Dictionary<int, uint> newIndex = new Dictionary<int, uint>();
            List<double> verts = new List<double>();
            List<double> normals = new List<double>();
            List<uint> tris = new List<uint>();
            foreach (int[] f in faces)
            {
                double[] n = Normal(points[f[0]], points[f[1]], points[f[2]]);
                double len = Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
                normals.Add(n[0] / len);
                normals.Add(n[1] / len);
                normals.Add(n[2] / len);
                foreach (int i in f)
                {
                    uint index;
                    if (!newIndex.TryGetValue(i, out index))
                    {
                        index = (uint)newIndex.Count;
                        newIndex[i] = index;
                        verts.AddRange(points[i]);
                    }
                    tris.Add(index);
                }
            }
            return new QhullMesh(verts.ToArray(), normals.ToArray(), tris.ToArray());
        }

        private static List<double[]> UniquePoints(double[] flat)
        {
            List<double[]> points = new List<double[]>();
            HashSet<Tuple<double, double, double>> seen = new HashSet<Tuple<double, double, double>>();
            for (int i = 0; i + 2 < flat.Length; i += 3)
            {
                if (seen.Add(Tuple.Create(flat[i], flat[i + 1], flat[i + 2])))
                    points.Add(new[] { flat[i], flat[i + 1], flat[i + 2] });
            }
            return points;
        }

        private static List<int[]> BuildHull(List<double[]> pts)
        {
            if (pts.Count < 4)
                return null;

            double size = 0;
            foreach (double[] p in pts)
                size = Math.Max(size, Math.Max(Math.Abs(p[0]), Math.Max(Math.Abs(p[1]), Math.Abs(p[2]))));
            double eps = Math.Max(size, 1e-30) * 1e-9;

            // Starting tetrahedron from far-apart points.
            int a = 0, b = -1, c = -1, d = -1;
            double best = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double dist = Length(Sub(pts[i], pts[a]));
                if (dist > best) { best = dist; b = i; }
            }
            if (b < 0 || best <= eps) return null;
            best = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double dist = Length(Cross(Sub(pts[b], pts[a]), Sub(pts[i], pts[a])));
                if (dist > best) { best = dist; c = i; }
            }
            if (c < 0 || best <= eps * size) return null;
            double[] baseNormal = Normal(pts[a], pts[b], pts[c]);
            best = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double dist = Math.Abs(Dot(baseNormal, Sub(pts[i], pts[a])));
                if (dist > best) { best = dist; d = i; }
            }
            if (d < 0 || best <= eps * size * size) return null;

            List<int[]> faces = new List<int[]>();
            if (Dot(baseNormal, Sub(pts[d], pts[a])) > 0)
            {
                int t = b; b = c; c = t;
            }
            faces.Add(new[] { a, b, c });
            faces.Add(new[] { a, d, b });
            faces.Add(new[] { b, d, c });
            faces.Add(new[] { c, d, a });
            List<double[]> planes = new List<double[]>();
            foreach (int[] f in faces)
                planes.Add(Plane(pts, f));

            for (int i = 0; i < pts.Count; i++)
            {
                if (i == a || i == b || i == c || i == d)
                    continue;
                double[] p = pts[i];
                List<int[]> visible = new List<int[]>();
                List<int[]> kept = new List<int[]>();
                List<double[]> keptPlanes = new List<double[]>();
                for (int j = 0; j < faces.Count; j++)
                {
                    double[] plane = planes[j];
                    if (plane[0] * p[0] + plane[1] * p[1] + plane[2] * p[2] - plane[3] > eps)
                        visible.Add(faces[j]);
                    else
                    {
                        kept.Add(faces[j]);
                        keptPlanes.Add(plane);
                    }
                }
                if (visible.Count == 0)
                    continue;

                HashSet<long> edges = new HashSet<long>();
                foreach (int[] f in visible)
                    for (int e = 0; e < 3; e++)
                        edges.Add(EdgeKey(f[e], f[(e + 1) % 3]));
                foreach (int[] f in visible)
                {
                    for (int e = 0; e < 3; e++)
                    {
                        int from = f[e], to = f[(e + 1) % 3];
                        if (!edges.Contains(EdgeKey(to, from)))
                        {
                            kept.Add(new[] { from, to, i });
                            keptPlanes.Add(Plane(pts, kept[kept.Count - 1]));
                        }
                    }
                }
                faces = kept;
                planes = keptPlanes;
            }
            return faces;
        }

        /// <summary>Unit normal and offset of face f's plane (a flat face gives a zero normal).</summary>
        private static double[] Plane(List<double[]> pts, int[] f)
        {
            double[] n = Normal(pts[f[0]], pts[f[1]], pts[f[2]]);
            double len = Length(n);
            if (len == 0)
                return new double[4];
            double[] plane = { n[0] / len, n[1] / len, n[2] / len, 0 };
            plane[3] = Dot(plane, pts[f[0]]);
            return plane;
        }

        private static long EdgeKey(int from, int to)
        {
            return ((long)from << 32) | (uint)to;
        }

        private static double[] Normal(double[] p0, double[] p1, double[] p2)
        {
            return Cross(Sub(p1, p0), Sub(p2, p0));
        }

        private static double[] Sub(double[] x, double[] y)
        {
            return new[] { x[0] - y[0], x[1] - y[1], x[2] - y[2] };
        }

        private static double[] Cross(double[] x, double[] y)
        {
            return new[] { x[1] * y[2] - x[2] * y[1], x[2] * y[0] - x[0] * y[2], x[0] * y[1] - x[1] * y[0] };
        }

        private static double Dot(double[] x, double[] y)
        {
            return x[0] * y[0] + x[1] * y[1] + x[2] * y[2];
        }

        private static double Length(double[] x)
        {
            return Math.Sqrt(Dot(x, x));
        }
    }
}
