/*
 * Declares the delegate type that takes a file and three generation flags and returns a Part.
 */
namespace ObnoLio
{
    using System.IO;
    using System.Windows.Forms;
    using System.ServiceModel;

    public delegate Part DelegateCreatePart(FileInfo fileInfo, bool generateMesh, bool generateImage, bool generateProperties);
}
