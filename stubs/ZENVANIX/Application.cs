// Stand-in for the Application, Drawings and Drawing objects of the CAD program's COM type
// library (ZENVANIX), which is not installed here. The program's COM server is absent, so opening
// a drawing fails as it does on a machine without the program: with a COMException carrying
// REGDB_E_CLASSNOTREG (0x80040154, "Class not registered").
// Only the members the project calls are present (TurboCADManager in ObnoLio).
using System.Runtime.InteropServices;

namespace ZENVANIX
{
    public interface IApplication
    {
        Drawings Drawings { get; }

        IDrawing ActiveDrawing { get; }

        bool Visible { get; set; }
    }

    /// <summary>Coclass interface of the application object; ApplicationClass implements it.</summary>
    public interface Application : IApplication
    {
    }

    public interface Drawings
    {
        IDrawing Open(string FileName, ref object Extra1, ref object Extra2);
    }

    public interface IDrawing
    {
        void SaveCopyAs(string FileName, ref object OutputType);

        void Close(ref object SaveChanges, ref object Extra1, ref object Extra2);
    }

    /// <summary>
    /// The application object without its COM server: it holds its window visibility, has no
    /// drawing open, and opening a drawing fails because the server that reads drawings is not
    /// registered.
    /// </summary>
    public class ApplicationClass : Application
    {
        internal const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        private readonly Drawings drawings = new DrawingsClass();

        public virtual Drawings Drawings
        {
            get { return drawings; }
        }

        public virtual IDrawing ActiveDrawing
        {
            get { return null; }
        }

        public virtual bool Visible { get; set; }
    }

    internal class DrawingsClass : Drawings
    {
        public IDrawing Open(string FileName, ref object Extra1, ref object Extra2)
        {
            throw new COMException("Class not registered (Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG))",
                                   ApplicationClass.REGDB_E_CLASSNOTREG);
        }
    }
}
