/*
 * Declares the COM collection interface over IVertex items held by the host object, letting
 * managed code count, index, enumerate, add, insert, remove and clear them. Each call is forwarded
 * by dispatch id. Indexes and optional settings travel as VARIANTs, so the COM side decides how to
 * interpret them. Because the interface extends IEnumerable and exposes the standard enumerator
 * member, foreach can walk the items.
 */
namespace ZENVANIX
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using System.Collections;
    
    
    /// <summary>
    /// As a ComImport dual interface, its vtable follows the declaration order, so members must not
    /// be reordered or removed.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("6A48110D-E531-11CF-A115-00A024158DAF")]
    [ComImport()]
    public interface Vertices : IEnumerable
    {
        [DispId(1610743808)]
        IApplication Application
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743809)]
        int Count
        {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch id 0 makes Item the default member, so late-bound callers can index the
        /// collection directly; the forms Index accepts are decided by the COM object.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IVertex get_Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object Index);
        
        [DispId(1610743811)]
        object Parent
        {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Dispatch id -4 is the standard new-enumerator id; the custom marshaler wraps the
        /// returned IEnumVARIANT in a managed IEnumerator, and new hides IEnumerable.GetEnumerator
        /// so foreach on this type binds here.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// All eleven arguments are optional VARIANTs passed by reference; pass Type.Missing for
        /// any left unset. The returned IVertex is the one created by the COM object.
        /// </summary>
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IVertex Add([In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object X, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Y, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Z, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object PenDown, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Selectable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Snappable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Editable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Linkable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Calculated, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Before, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object After);
        
        /// <summary>
        /// Takes only the six flag arguments of Add, with no coordinates and no Before or After,
        /// each optional in the same way.
        /// </summary>
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IVertex AddClose([In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object PenDown, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Selectable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Snappable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Editable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Linkable, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Calculated);
        
        /// <summary>
        /// Unlike Add, this takes an existing IVertex pointer and returns nothing.
        /// </summary>
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVertex([In()] [MarshalAs(UnmanagedType.Interface)] IVertex Vertex, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Before, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object After);
        
        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear([In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object Types);
        
        /// <summary>
        /// Takes its index as a VARIANT, as get_Item does, and returns an IVertex.
        /// </summary>
        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IVertex Remove([In()] [MarshalAs(UnmanagedType.Struct)] ref object Index);
        
        /// <summary>
        /// FRestricted hides this member from type-library browsers and scripting clients, but
        /// managed code can still call it through this interface.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        int _FindIndex([In()] int V);
        
        /// <summary>
        /// ComAliasName only records the type library's alias for the type; marshaling follows the
        /// bool declaration.
        /// </summary>
        [ComAliasName("ZENVANIX.IMSI_BOOL")]
        [DispId(1610743819)]
        bool UseWorldCS
        {
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("ZENVANIX.IMSI_BOOL")]
            get;
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("ZENVANIX.IMSI_BOOL")]
            set;
        }
    }
}
