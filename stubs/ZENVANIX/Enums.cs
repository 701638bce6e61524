// Stand-in for the enumerations of the CAD program's COM type library (ZENVANIX), which is not
// installed here. The interop declarations in ZENVANIX use them as property, argument and return types
// only and name no value, so none is declared; values cross as their underlying integer.
namespace ZENVANIX
{
    public enum VelrilinWindowType
    {
    }

    public enum VelrilinWindowState
    {
    }

    public enum VelrilinHatchStyle
    {
    }

    public enum VelrilinBrushType
    {
    }

    public enum VelrilinArrangeStyle
    {
    }

    public enum ImsiExtSrvType
    {
    }
}
