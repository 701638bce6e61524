/*
 * Declares the COM-imported dual interface for the collection of BrushStyle objects, reached
 * through Count, a default indexer, enumeration and Add. GetEnumerator uses DispId -4, and
 * EnumeratorToEnumVariantMarshaler converts the COM enumerator it returns into an IEnumerator for
 * foreach. Add takes a required name and four optional VARIANT arguments passed by ref. When a C#
 * caller omits one, it reaches the COM object as Type.Missing. The restricted _FindIndex and
 * _ObjectFromID each take a TableEntryID int, the same kind of value that BrushStyle._TableEntryID
 * returns.
 */
namespace ZENVANIX {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Wrapper class for COM interface ZENVANIX.BrushStyles.
    /// </summary>
    [ComImport]
    [Guid("6A48111A-E531-11CF-A115-00A024158DAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface BrushStyles : System.Collections.IEnumerable {
        /// <summary>
        /// Wrapper for property Application.
        /// </summary>
        [DispId(0x60010000)]
        IApplication Application {
            // Typed IApplication pointer, the same as the one each BrushStyle exposes.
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
            // Read from the COM object on every access, so it is not a snapshot taken when the
            // collection was obtained.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010001)]
            get;
        }
        
        /// <summary>
        /// Wrapper for property Item.
        /// </summary>
        [DispId(0)]
        BrushStyle this[
            [In, MarshalAs(UnmanagedType.Struct)] object Index
        ] {
            // Default member (DispId 0) that returns a BrushStyle. The index is passed as a
            // VARIANT, so the COM object decides which keys it accepts and what happens on an
            // unknown one.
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
            // Untyped IDispatch, so callers cast it or use late binding.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60010003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Wrapper for method GetEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(1)]
        [DispId(-4)]
        [return: MarshalAs(
            UnmanagedType.CustomMarshaler, 
            MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=B03F5F7F11D50A3A",
            MarshalCookie="")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Wrapper for method Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(0x41)]
        [DispId(0x60010005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BrushStyle Add(
            [In, MarshalAs(UnmanagedType.BStr)] string Name, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object HatchStyle, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object BitmapFileName, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Patterns, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Description);
        
        /// <summary>
        /// Wrapper for method _FindIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(1)]
        [DispId(0x60010006)]
        int _FindIndex([In] int TableEntryID);
        
        /// <summary>
        /// Wrapper for method _ObjectFromID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(1)]
        [DispId(0x60010007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BrushStyle _ObjectFromID([In] int TableEntryID);
    }
}
