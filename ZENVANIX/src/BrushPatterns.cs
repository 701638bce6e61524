/*
 * Declares a COM-imported dual interface for an enumerable collection of IDrawing items, and
 * BrushStyle.Patterns returns it. No member has a managed body, so the runtime forwards every call
 * to the COM object. The interface is flagged hidden in the type library. GetEnumerator uses
 * DispId -4, the standard new-enum id, and its custom marshaler turns the COM enumerator into an
 * IEnumerator, so foreach can walk the items.
 */
namespace ZENVANIX {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Wrapper class for COM interface ZENVANIX.BrushPatterns.
    /// </summary>
    [ComImport]
    [Guid("6A481146-E531-11CF-A115-00A024158DAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable)]
    public interface BrushPatterns : System.Collections.IEnumerable {
        /// <summary>
        /// Wrapper for property Application.
        /// </summary>
        [DispId(0x60010000)]
        IApplication Application {
            // Marshaled as an interface pointer, so the result is usable as IApplication without a
            // cast.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Count.
        /// </summary>
        [DispId(0x60010001)]
        int Count {
            // Read from the COM object on every access; the wrapper keeps no copy of it.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010001)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Item.
        /// </summary>
        [DispId(0)]
        IDrawing this[
            [In, MarshalAs(UnmanagedType.Struct)] object Index
        ] {
            // DispId 0 makes this the default member, so late-bound callers can index without
            // naming Item. The index travels as a VARIANT, and the COM object, not this wrapper,
            // decides which index kinds and ranges it accepts.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Parent.
        /// </summary>
        [DispId(0x60010003)]
        object Parent {
            // Marshaled as IDispatch and typed object, so callers must cast it or bind late to use
            // it.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Wrapper for method GetEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(
            UnmanagedType.CustomMarshaler, 
            MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=B03F5F7F11D50A3A",
            MarshalCookie="")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
