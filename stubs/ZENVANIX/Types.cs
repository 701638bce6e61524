// Stand-in for the remaining interfaces and coclass interfaces of the CAD program's COM type
// library (ZENVANIX), which is not installed here. The interop declarations in ZENVANIX name these
// types in their signatures only and nothing calls a member of them, so they declare none.
namespace ZENVANIX
{
    public interface IVertex
    {
    }

    /// <summary>Coclass interface of VertexClass.</summary>
    public interface Vertex : IVertex
    {
    }

    public interface IMatrix
    {
    }

    /// <summary>Coclass interface of MatrixClass.</summary>
    public interface Matrix : IMatrix
    {
    }

    /// <summary>Coclass interface of CameraClass.</summary>
    public interface Camera : ICamera
    {
    }

    public interface Layer
    {
    }

    public interface IGraphic
    {
    }

    public interface View
    {
    }

    public interface Properties
    {
    }

    public interface Graphics
    {
    }

    public interface ITableEntryIterator
    {
    }

    public interface BoundingBox
    {
    }
}
