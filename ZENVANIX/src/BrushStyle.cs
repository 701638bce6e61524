/*
 * Declares the COM-imported dual interface for a single brush style, with properties for a bitmap
 * path, a color, a description, a hatch style, a drawing and a pattern collection. Every accessor
 * is a runtime-implemented call forwarded to the COM object, so reads show its current state and
 * writes take effect there. Many members carry TypeLibFunc 0x41, which is hidden plus restricted.
 * That keeps them out of ordinary type-library browsing, though .NET code can still call them.
 * Delete is forwarded the same way and takes no arguments.
 */
namespace ZENVANIX {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Wrapper class for COM interface ZENVANIX.BrushStyle.
    /// </summary>
    [ComImport]
    [Guid("6A481119-E531-11CF-A115-00A024158DAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface BrushStyle {
        /// <summary>
        /// Wrapper for property Application.
        /// </summary>
        [DispId(0x60010000)]
        IApplication Application {
            // Marshaled as an interface pointer, so the result is a typed IApplication.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Bitmap.
        /// </summary>
        [DispId(0x60010001)]
        string Bitmap {
            // The BSTR returned by the COM object is converted into a managed string on each read.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x60010001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The parameter is In only, so the COM object cannot hand a changed value back through
            // it.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010001)]
            [TypeLibFunc(0x41)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Wrapper for property Color.
        /// </summary>
        [DispId(0x60010003)]
        [ComAliasName("ZENVANIX.VELRILIN_COLOR")]
        int Color {
            // ComAliasName only records the type-library alias VELRILIN_COLOR. On the managed side
            // the value is a plain int with no conversion applied.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x60010003)]
            [return: ComAliasName("ZENVANIX.VELRILIN_COLOR")]
            get;
            // Written straight to the COM object as an int. This wrapper does no range check, so
            // any validation happens on the COM side.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x60010003)]
            [param: In, ComAliasName("ZENVANIX.VELRILIN_COLOR")]
            set;
        }
        
        /// <summary>
        /// Wrapper for property Description.
        /// </summary>
        [DispId(0x60010005)]
        string Description {
            // Unlike Bitmap and Color, Description has no TypeLibFunc flags, so it stays visible
            // in ordinary type-library browsing.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Passed in as a BSTR, the same way as the Bitmap setter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010005)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Wrapper for property Drawing.
        /// </summary>
        [DispId(0x60010007)]
        IDrawing Drawing {
            // There is no setter, so this interface can only read the drawing, not replace it.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x60010007)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property HatchStyle.
        /// </summary>
        [DispId(0x60010008)]
        VelrilinHatchStyle HatchStyle {
            // The enum crosses the boundary as its underlying integer, so a returned value need
            // not match a named VelrilinHatchStyle member.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x60010008)]
            get;
            // The setter passes the enum's integer value, and this wrapper does not block a cast
            // from an arbitrary int.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x60010008)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Wrapper for property Index.
        /// </summary>
        [DispId(0x6001000a)]
        int Index {
            // Read-only and fetched from the COM object on each access.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6001000a)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Name.
        /// </summary>
        [DispId(0x6001000b)]
        string Name {
            // Getter only. This interface supplies a name only through BrushStyles.Add.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6001000b)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Parent.
        /// </summary>
        [DispId(0x6001000c)]
        object Parent {
            // Typed object over IDispatch, so callers cast it or bind late.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6001000c)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Patterns.
        /// </summary>
        [DispId(0x6001000d)]
        BrushPatterns Patterns {
            // Returns the BrushPatterns collection, whose default indexer yields IDrawing items.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(0x41)]
            [DispId(0x6001000d)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Type.
        /// </summary>
        [DispId(0x6001000e)]
        VelrilinBrushType Type {
            // Read-only, so the brush type cannot be changed through this interface.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6001000e)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property _TableEntryID.
        /// </summary>
        [DispId(0x6001000f)]
        int _TableEntryID {
            // Restricted by TypeLibFunc 1. This int has the same name and type as the TableEntryID
            // argument of BrushStyles._FindIndex and _ObjectFromID.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [TypeLibFunc(1)]
            [DispId(0x6001000f)]
            get;
        }
        
        /// <summary>
        /// Wrapper for method Delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(0x41)]
        [DispId(0x60010010)]
        void Delete();
    }
}
