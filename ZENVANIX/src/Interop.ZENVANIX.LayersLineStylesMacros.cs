/*
 * Describes to the .NET runtime the COM interfaces of a server's layer, layer-set, line-style and
 * macro collections and of their items. None of these interfaces holds managed code, so every call
 * goes through the runtime-callable wrapper to the COM object. Each collection returns items
 * through a default indexer that takes a VARIANT, and exposes Count, Parent and Application. Every
 * collection except LayersSet supports foreach through a new-enum enumerator. Several collections
 * can also map an int table entry ID to a position or to an item.
 */
namespace ZENVANIX
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for when code casts to Layers,
    /// so changing it makes that cast fail. The interface is dual, so member order fixes the vtable
    /// slots; the order and the DispIds must match the server's type library, or calls reach the
    /// wrong method.
    /// </summary>
    [Guid("6a481116-e531-11cf-a115-00a024158daf")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface Layers : IEnumerable
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] get; }

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly. The Index VARIANT is passed through unchanged, and the server decides how to
        /// resolve it.
        /// </summary>
        [DispId(0)]
        Layer this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020003)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum member. The custom marshaler wraps the server's
        /// IEnumVARIANT as an IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so
        /// foreach calls this COM slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Only Name is required. In C#, omitted optional object parameters on a COM interface are
        /// filled with Type.Missing, which reaches the server as a missing VARIANT. The In
        /// attribute marshals each ref VARIANT only from caller to callee. The returned Layer is
        /// the server's object for the new entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Layer Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Visible, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Frozen, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Color, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object LineStyle, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object BrushStyle, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object GraphicStyle, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ZOrder);

        /// <summary>
        /// FRestricted hides this member from type-library browsers and scripting clients, but
        /// managed code can still call it. It takes an int table entry ID and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        int _FindIndex([In] int TableEntryID);

        /// <summary>
        /// Like _FindIndex, this takes an int table entry ID, but it returns the Layer object
        /// rather than an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(0x60020007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Layer _ObjectFromID([In] int TableEntryID);
    }

    /// <summary>
    /// LayersSet neither extends IEnumerable nor declares a DispId -4 member, so foreach does not
    /// compile against it. Read its layers through Count and the default indexer instead.
    /// </summary>
    [Guid("39710626-93a9-43d6-90c5-d37c61b831ee")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface LayersSet
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] get; }

        [DispId(0)]
        Layer this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020003)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x60020004)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020004)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// ComAliasName only records the type-library alias for this bool. In COM interop a bool is
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [ComAliasName("ZENVANIX.VELRILIN_BOOL")]
        [DispId(0x60020005)]
        bool Active { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020005)] [return: ComAliasName("ZENVANIX.VELRILIN_BOOL")] get; }

        [DispId(0x60020006)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020006)] get; }

        /// <summary>
        /// View is optional. When it is omitted, the server receives a missing VARIANT and chooses
        /// its own behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        void Activate([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object View);

        /// <summary>
        /// The layer is identified only by its BSTR name. Nothing is returned, so any effect is
        /// visible only by reading Count or the indexer afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020008)]
        void AddLayer([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020009)]
        void RemoveLayer([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000A)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000B)]
        void Delete();
    }

    /// <summary>
    /// LayersSets is the enumerable collection of LayersSet objects. It shares the Application,
    /// Count, indexer and Parent layout of Layers but has a shorter member list, so it has its own
    /// vtable.
    /// </summary>
    [Guid("93e0830a-d3b8-450a-ad77-ad7c7dae2254")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface LayersSets : IEnumerable
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] get; }

        [DispId(0)]
        LayersSet this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020003)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Unlike LayersSet.AddLayer, this returns the created object, so callers can use it
        /// without looking it up again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LayersSet Add([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        void Clear();
    }

    /// <summary>
    /// The Guid differs from the Layers Guid only in its first group, but each is a separate
    /// interface ID, and a LineStyle pointer cannot be cast to Layers.
    /// </summary>
    [Guid("6a481117-e531-11cf-a115-00a024158daf")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface LineStyle
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The getter and setter share DispId 0x60020001, as dispatch property get and put do. In
        /// vtable terms they take two consecutive slots.
        /// </summary>
        [DispId(0x60020001)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x60020003)]
        IDrawing Drawing { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020004)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020004)] get; }

        [DispId(0x60020005)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020005)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60020006)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020006)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// FRestricted and FHidden keep this member out of scripting and browsing. From C# it is
        /// still an ordinary read-only property.
        /// </summary>
        [DispId(0x60020007)]
        double PatternLength { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)] [DispId(0x60020007)] get; }

        /// <summary>
        /// This is the int that the _FindIndex and _ObjectFromID methods of a collection take as
        /// their parameter type.
        /// </summary>
        [DispId(0x60020008)]
        int _TableEntryID { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FRestricted)] [DispId(0x60020008)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [DispId(0x60020009)]
        void Delete();

        /// <summary>
        /// Dashes travels as a VARIANT by ref but is marshaled in only, so any change the server
        /// makes to it is not copied back. The layout of the VARIANT is defined by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000A)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        void SetDashes([In, MarshalAs(UnmanagedType.Struct)] ref object Dashes);

        /// <summary>
        /// The out VARIANT is filled by the server and unpacked by the runtime into a managed
        /// object, such as an array when the server returns a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000B)]
        void GetDashes([MarshalAs(UnmanagedType.Struct)] out object Dashes);

        /// <summary>
        /// The result is a separate LineStyle interface pointer returned by the server; how it
        /// relates to the original is decided by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [DispId(0x6002000C)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LineStyle Duplicate();
    }

    /// <summary>
    /// This is the enumerable collection of LineStyle items. Its foreach, default indexer and
    /// table-ID lookups follow the same pattern as Layers.
    /// </summary>
    [Guid("6a481118-e531-11cf-a115-00a024158daf")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface LineStyles : IEnumerable
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] get; }

        [DispId(0)]
        LineStyle this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020003)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Unlike Layers.Add, this method requires Dashes; only Description may be omitted. Because
        /// Dashes is a ref parameter, C# callers can pass a local variable or rely on COM ref
        /// omission.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LineStyle Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] ref object Dashes, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Description);

        /// <summary>
        /// This is restricted like Layers._FindIndex and takes the int that LineStyle._TableEntryID
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        int _FindIndex([In] int TableEntryID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LineStyle _ObjectFromID([In] int TableEntryID);
    }

    /// <summary>
    /// Macro items have a read-write Name and Path and a Delete method. They carry their own
    /// Drawing and table entry ID properties.
    /// </summary>
    [Guid("D04FB7F0-8D02-11D2-8DAF-000021452DB6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface Macro
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] get; }

        /// <summary>
        /// This property is read-write, unlike the read-only LineStyle.Name. Its getter and setter
        /// share DispId 0x60020002.
        /// </summary>
        [DispId(0x60020002)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020002)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020002)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x60020004)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020004)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x60020005)]
        int _TableEntryID { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FRestricted)] [DispId(0x60020005)] get; }

        [DispId(0x60020006)]
        IDrawing Drawing { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020006)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Path is a read-write BSTR property. When it is set to null, the runtime passes a null
        /// BSTR.
        /// </summary>
        [DispId(0x60020007)]
        string Path { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020007)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020007)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// After Delete, any Macro reference the caller still holds points to an item the server
        /// has been asked to remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020009)]
        void Delete();
    }

    /// <summary>
    /// This is the enumerable collection of Macro items. It is ordered like LineStyles, so foreach
    /// and the table-ID lookups behave the same way.
    /// </summary>
    [Guid("D04FB7F1-8D02-11D2-8DAF-000021452DB6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface Macros : IEnumerable
    {
        [DispId(0x60020000)]
        IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020001)] get; }

        [DispId(0)]
        Macro this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020003)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Both Name and Path are required BSTRs, with no optional VARIANTs. A null string reaches
        /// the server as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Macro Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        int _FindIndex([In] int TableEntryID);

        /// <summary>
        /// This takes the int that Macro._TableEntryID returns and gives back the matching Macro
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Macro _ObjectFromID([In] int TableEntryID);
    }
}
