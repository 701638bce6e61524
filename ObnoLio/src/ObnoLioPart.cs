/*
 * Declares small shared types: three event-handler delegates, a three-float point, a colour with
 * diffuse, specular and gloss values, and enums for rotation axis, mesh-or-bitmap choice and
 * normalisation kind.
 */
namespace ObnoLio
{
    using System;
    using System.Runtime.Serialization.Json;
    using HOOPS;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.ServiceModel;
    using System.Security.Cryptography;

    public delegate void MeshLoadedEventHandler(object sender, EventArgs e);
    public delegate void MeshReadyEventHandler(object sender, EventArgs e);
    public delegate void BitmapLoadedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// As a struct, assigning an HC_Point copies its three coordinates rather than sharing them.
    /// </summary>
    public struct HC_Point
    {
        public float X;
        public float Y;
        public float Z;
    }

    public struct Colour
    {
        public float rDiffuse;
        public float gDiffuse;
        public float bDiffuse;
        public float rSpecular;
        public float gSpecular;
        public float bSpecular;
        public float gloss;
    }

    internal enum RotationAxis
    {
        X,
        Y,
        Z
    }

    internal enum MeshOrBitmap
    {
        Mesh,
        Bitmap
    }

    /// <summary>
    /// Members get values 0, 1, 2 in declaration order, so an unset NormalisationType field reads
    /// as Linear.
    /// </summary>
    public enum NormalisationType
    {
        Linear,
        Log,
        Rank
    }
}
