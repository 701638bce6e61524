using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// The 30 shape criteria of a mesh, from the mesh's own measures, its convex hull and its
    /// cross sections. Criteria that the shape configurations compare are free of size, so a
    /// scaled copy of a mesh has equal shape criteria.
    ///  0 compactness 36 pi V^2 / A^3          15-17 X, Y, Z length
    ///  1 volume / hull volume                 18-20 centre of volume in the box (0 to 1)
    ///  2 mean cross section / section box     21 cube root of volume
    ///  3 smallest / largest cross section     22 area / hull area
    ///  4 middle / longest length              23 square root of hull area
    ///  5 shortest / longest length            24 hull compactness
    ///  6 shortest / middle length             25 largest cross section
    ///  7-9 centre of area in the box (0 to 1) 26 mean cross section
    /// 10 area, 11 hull area, 12 volume,       27 box volume
    /// 13 hull volume, 14 box diagonal         28 hull volume / box volume
    ///                                         29 area / volume
    /// Cross sections are cut across the longest length at NumCrossSections even steps.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BasicSignature : Signature
    {
        public const int NumCriteria = 30;
        private const int NumCrossSections = 8;

        public BasicSignature()
        {
        }

        public BasicSignature(double[] inCriteriaValues, double[] inCriteriaValuesNormalised)
        {
            criteriaValues = inCriteriaValues;
            criteriaValuesNormalised = inCriteriaValuesNormalised;
        }

        /// <summary>
        /// Criteria of mesh; a null or empty mesh gives 30 zeros.
        /// </summary>
        public BasicSignature(Mesh mesh)
        {
            criteriaValues = new double[NumCriteria];
            criteriaValuesNormalised = new double[NumCriteria];
            if (mesh == null || mesh.Faces.Length == 0)
                return;

            double[] c = criteriaValues;
            Extents extents = mesh.Extents;
            double[] lengths = { extents.XLength, extents.YLength, extents.ZLength };
            double[] sorted = (double[])lengths.Clone();
            Array.Sort(sorted);
            double shortest = sorted[0], middle = sorted[1], longest = sorted[2];

            double area = mesh.Area;
            double volume = Math.Abs(mesh.Volume);
            Mesh hull = QHullManager.GetConvexHull(mesh);
            double hullArea = hull.Area;
            double hullVolume = Math.Abs(hull.Volume);
            double boxVolume = lengths[0] * lengths[1] * lengths[2];

            int axis = LongestAxis(lengths);
            double[] sections = CrossSectionAreas(mesh, extents, lengths, axis);
            double maxSection = 0, minSection = double.MaxValue, sumSection = 0;
            foreach (double s in sections)
            {
                maxSection = Math.Max(maxSection, s);
                minSection = Math.Min(minSection, s);
                sumSection += s;
            }
            double meanSection = sumSection / sections.Length;
            double sectionBox = lengths[(axis + 1) % 3] * lengths[(axis + 2) % 3];

            c[0] = Ratio(36 * Math.PI * volume * volume, area * area * area);
            c[1] = Ratio(volume, hullVolume);
            c[2] = Ratio(meanSection, sectionBox);
            c[3] = Ratio(minSection, maxSection);
            c[4] = Ratio(middle, longest);
            c[5] = Ratio(shortest, longest);
            c[6] = Ratio(shortest, middle);
            Vertex centreOfArea = mesh.CentreOfArea[0];
            c[7] = Ratio(centreOfArea.X - extents.MinX, lengths[0]);
            c[8] = Ratio(centreOfArea.Y - extents.MinY, lengths[1]);
            c[9] = Ratio(centreOfArea.Z - extents.MinZ, lengths[2]);
            c[10] = area;
            c[11] = hullArea;
            c[12] = volume;
            c[13] = hullVolume;
            c[14] = Math.Sqrt(lengths[0] * lengths[0] + lengths[1] * lengths[1] + lengths[2] * lengths[2]);
            c[15] = lengths[0];
            c[16] = lengths[1];
            c[17] = lengths[2];
            Vertex centreOfVolume = mesh.CentreOfVolume[0];
            c[18] = Ratio(centreOfVolume.X - extents.MinX, lengths[0]);
            c[19] = Ratio(centreOfVolume.Y - extents.MinY, lengths[1]);
            c[20] = Ratio(centreOfVolume.Z - extents.MinZ, lengths[2]);
            c[21] = Math.Pow(volume, 1.0 / 3.0);
            c[22] = Ratio(area, hullArea);
            c[23] = Math.Sqrt(hullArea);
            c[24] = Ratio(36 * Math.PI * hullVolume * hullVolume, hullArea * hullArea * hullArea);
            c[25] = maxSection;
            c[26] = meanSection;
            c[27] = boxVolume;
            c[28] = Ratio(hullVolume, boxVolume);
            c[29] = Ratio(area, volume);
        }

        private static double Ratio(double a, double b)
        {
            return b != 0 ? a / b : 0;
        }

        private static int LongestAxis(double[] lengths)
        {
            int axis = 0;
            for (int i = 1; i < 3; i++)
                if (lengths[i] > lengths[axis]) axis = i;
            return axis;
        }

        /// <summary>
        /// Areas of the sections across the longest axis k, each the sum over the triangles the
        /// plane cuts of their segment's signed area (shoelace), the segment turned so the inside
        /// lies to its left by the triangle's winding.
        /// </summary>
        private static double[] CrossSectionAreas(Mesh mesh, Extents extents, double[] lengths, int k)
        {
            int u = (k + 1) % 3, v = (k + 2) % 3;
            double min = k == 0 ? extents.MinX : (k == 1 ? extents.MinY : extents.MinZ);
            double[] areas = new double[NumCrossSections];
            Vertex[] vertices = mesh.Vertices;
            double[][] p = new double[3][];

            foreach (Face face in mesh.Faces)
            {
                p[0] = Coordinates(vertices[face.V0]);
                p[1] = Coordinates(vertices[face.V1]);
                p[2] = Coordinates(vertices[face.V2]);

                // Triangle normal from its winding, in the section plane's axes.
                double e1u = p[1][u] - p[0][u], e1v = p[1][v] - p[0][v], e1k = p[1][k] - p[0][k];
                double e2u = p[2][u] - p[0][u], e2v = p[2][v] - p[0][v], e2k = p[2][k] - p[0][k];
                double nu = e1v * e2k - e1k * e2v;
                double nv = e1k * e2u - e1u * e2k;

                for (int s = 0; s < NumCrossSections; s++)
                {
                    double level = min + lengths[k] * (s + 0.5) / NumCrossSections;
                    double[][] ends = new double[2][];
                    int numEnds = 0;
                    for (int e = 0; e < 3; e++)
                    {
                        double[] a = p[e], b = p[(e + 1) % 3];
                        double da = a[k] - level, db = b[k] - level;
                        if ((da > 0) == (db > 0) || numEnds == 2)
                            continue;
                        double t = da / (da - db);
                        ends[numEnds++] = new[] { a[0] + (b[0] - a[0]) * t, a[1] + (b[1] - a[1]) * t, a[2] + (b[2] - a[2]) * t };
                    }
                    if (numEnds != 2)
                        continue;

                    double[] start = ends[0], end = ends[1];
                    if ((end[u] - start[u]) * -nv + (end[v] - start[v]) * nu < 0)
                    {
                        start = ends[1];
                        end = ends[0];
                    }
                    areas[s] += 0.5 * (start[u] * end[v] - start[v] * end[u]);
                }
            }
            for (int s = 0; s < NumCrossSections; s++)
                areas[s] = Math.Abs(areas[s]);
            return areas;
        }

        private static double[] Coordinates(Vertex vertex)
        {
            return new double[] { vertex.X, vertex.Y, vertex.Z };
        }
    }
}
