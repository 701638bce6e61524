/*
 * Declares managed views of a family of dual COM interfaces for styles, tables and tools, plus the
 * collections that hold them, so C# code can call objects that an external COM server creates. No
 * member has a body. Each is marked as an internal call, and the runtime's COM interop layer
 * routes it through a runtime callable wrapper to the server, either by vtable slot or by the
 * member's DispId for late-bound callers. The collections hand out items through a VARIANT-typed
 * default indexer and expose an IEnumVARIANT enumerator as an IEnumerator, so foreach works on
 * them. Objects point back to their owners through Application and Parent. Because every interface
 * is ComImport and dual, the order, signatures and DispIds of its members must match the server's
 * type library exactly.
 */
namespace ZENVANIX
{
    
    
    /// <summary>
    /// Style interface, 6A48113A-E531-11CF-A115-00A024158DAF
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6A48113A-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Reflection.DefaultMemberAttribute("Name")]
    public interface Style
    {
        
        /// <summary>
        /// Returns the owning application as an IApplication interface pointer wrapped by the
        /// runtime; no data is copied. For a ComImport dual interface the declaration order of
        /// members, with each getter and setter taking a slot, fixes the vtable layout. Inserting,
        /// removing or reordering any member below breaks early-bound calls even if every DispId
        /// stays the same.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application
        {
            // Read-only: the getter is the sole accessor, so this interface offers no way to
            // replace the application reference.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The ZENVANIX.IMSI_BOOL alias only records the type library's name for this type.
        /// Marshaling still follows the default COM rule for bool, so the value crosses the
        /// boundary as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        bool Active
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
            get;
        }
        
        /// <summary>
        /// Position of this style, returned as an I4. The server decides whether counting starts at
        /// 0 or 1, so check that before passing this value back to the Styles indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        int Index
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes Name the default member for late-bound callers, in step with the
        /// DefaultMember attribute on the interface, which reflection-based callers read. The BStr
        /// result arrives as a managed string, and the interop layer frees the native copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Typed as object because it crosses as a bare IDispatch. Callers must cast it to a
        /// concrete interface or use dynamic. A cast to an interface the object does not support
        /// throws InvalidCastException, because the cast performs a QueryInterface on the server
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns the style's Properties collection as an interface pointer. Tool exposes the same
        /// kind of collection under its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        Properties Properties
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The getter is restricted and hidden. Type-library browsers hide it and macro languages
        /// are not meant to reach it, but C# can still call it like any other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        int _Defaults
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Restricted but not hidden, unlike _Defaults. The int it returns shares its name with the
        /// TableEntryID argument of Table._FindIndex and Table._ObjectFromID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        int _TableEntryID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        
        /// <summary>
        /// GraphicToAdd is an [In] interface pointer. Under COM's in-parameter convention it is
        /// lent to the server for the call, and the caller keeps its own reference. This method,
        /// Delete and Duplicate are all restricted and hidden from macro callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void AddGraphicProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IGraphic GraphicToAdd);
        
        /// <summary>
        /// Acts on the server object. The managed wrapper stays alive, so what a later call through
        /// this same reference does is up to the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void Delete();
        
        /// <summary>
        /// Sends Name as a BStr and returns a new Style interface. A null string marshals as a null
        /// BSTR, and the server decides how to handle that or a name already in use. A failing
        /// HRESULT surfaces as a managed exception instead of a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        Style Duplicate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// The only method in Style that is neither restricted nor hidden, so macro callers can
        /// reach it. It takes no arguments and returns nothing, and any failure arrives as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        void Activate();
    }
    
    /// <summary>
    /// Styles interface, 6A48113B-E531-11CF-A115-00A024158DAF
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6A48113B-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface Styles : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Uses the same DispId as Style.Application. DispIds are resolved per interface, so equal
        /// numbers on different interfaces never clash.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Number of styles as an I4. It is the bound to use when walking the indexer by number,
        /// and it should be read again after Add or a Style's Delete rather than cached.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes this the collection's default Item member. UnmanagedType.Struct on an
        /// object parameter means the index travels as a VARIANT, so a caller may pass an int, a
        /// string or another variant-compatible value. The server decides which kinds it accepts
        /// and what happens with an unknown key, and a failing HRESULT becomes a managed exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Style this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Bare IDispatch again, as in Style.Parent, so the result needs a cast or dynamic before
        /// use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The server returns an IEnumVARIANT, and the
        /// custom marshaler wraps it as an IEnumerator, which is what lets foreach walk the
        /// collection. Elements come out as object, so foreach (Style s in styles) performs the
        /// cast for each item. Restricted keeps it out of macro views but not out of C#.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Creates a style named Name. BasedOn and Properties are optional VARIANTs passed by
        /// reference. To leave one out, pass a reference to Type.Missing, which the interop layer
        /// sends as the standard "parameter not found" VARIANT. [In] on each ref limits marshaling
        /// to the inbound direction, so changes the server makes to them are not copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        Style Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object BasedOn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Properties);
    }
    
    /// <summary>
    /// Table interface, 6A481138-E531-11CF-A115-00A024158DAF
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6A481138-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface Table
    {
        
        /// <summary>
        /// Table and Tables carry the restricted and hidden type flags, so type-library browsers
        /// and macro languages do not list them. From C# they are called the same way as the other
        /// interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Number of entries as an I4, the bound to use when looping over the EntryName indexer and
        /// get_EntryValue. The first valid index is set by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// IndexerName renames the C# indexer's underlying property to EntryName so it matches the
        /// type library. Its DispId is not 0, so it is not a default member, and late-bound callers
        /// must name it. Unlike the collection indexers it takes a plain I4 rather than a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("EntryName")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        string this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A second parameterized read with the same int signature as EntryName. C# allows only one
        /// indexer per parameter list, so this one appears as a method named after its accessor.
        /// Reading an entry's name and its value means calling both with the same Index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        string get_EntryValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int Index);
        
        /// <summary>
        /// Position of this table within its collection, which is separate from the entry Index
        /// arguments above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        int Index
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Unlike Style.Name, this is not DispId 0 and the interface has no DefaultMember, so a
        /// Table has no default value for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Bare IDispatch, as in Style.Parent, so the result needs a cast or dynamic before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Clear and Delete take no arguments and return nothing, so a failing HRESULT is their
        /// only error signal and arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void Clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        void Delete();
        
        /// <summary>
        /// Both arguments are optional by-ref VARIANTs. Pass a reference to Type.Missing for any
        /// one left out, as with Styles.Add. Open and Save take the same pair of arguments, so the
        /// same two values can be handed to both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ProfileSection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ProfileName);
        
        /// <summary>
        /// [In] on these by-ref VARIANTs means the server cannot write values back to the caller
        /// through them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ProfileSection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ProfileName);
        
        /// <summary>
        /// Restricted. Takes an I4 named TableEntryID and returns an I4. The server decides what
        /// comes back for an ID it does not know, including whether that is an error HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        int _FindIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int TableEntryID);
        
        /// <summary>
        /// Returns the object for an entry ID as a bare IDispatch. A cast to an interface the
        /// object does not support throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        object _ObjectFromID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int TableEntryID);
    }
    
    /// <summary>
    /// Tables interface, 6A481139-E531-11CF-A115-00A024158DAF
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6A481139-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface Tables : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Same shape as Styles but without Add, so tables can be reached through the indexer and
        /// enumerator but this interface cannot create one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Number of tables as an I4, the bound for walking the indexer by number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Default Item member with a VARIANT index, marshaled as in Styles. Which key kinds are
        /// valid is decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Table this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Bare IDispatch, as in Style.Parent, so the result needs a cast or dynamic before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The attributes appear in a different order than in Styles, which has no effect. It is
        /// restricted but not hidden, unlike Tools.GetEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Tool interface, 6A48112C-E531-11CF-A115-00A024158DAF
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6A48112C-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface Tool
    {
        
        /// <summary>
        /// Tool lists Active before Application, unlike the other interfaces. Since declaration
        /// order fixes vtable slots, keep this order.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        bool Active
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
            get;
        }
        
        /// <summary>
        /// Same IApplication return as elsewhere, but it sits in the second slot here because
        /// Active comes first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        IApplication Application
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only boolean whose getter is restricted and hidden, so macro languages are not
        /// meant to read it.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        bool Builtin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
            get;
        }
        
        /// <summary>
        /// Category is a read-write parameterized property. IndexerName gives it its type-library
        /// name, and its getter and setter share one DispId. lcid has no MarshalAs, so it travels
        /// as the default 4-byte integer. It is marked [Optional] without a stated default, so pass
        /// it explicitly when a particular value matters.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Category")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        string this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
            // The value assigned to the indexer becomes the last argument of the COM property put,
            // after lcid, which is how the setter's signature lines up with the server's.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// CommandName is a second parameterized read-write property. C# exposes it as a get_/set_
        /// method pair rather than another indexer. The pair shares one DispId, which is what makes
        /// them a single property for late-bound callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        string get_CommandName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid);
        
        /// <summary>
        /// The new text goes last, after lcid, following property-put order. The DispId must stay
        /// identical to get_CommandName's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void set_CommandName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string prop);
        
        /// <summary>
        /// Read-write boolean carrying the same alias as Active. The setter's value crosses the
        /// boundary by the same default bool rule the getter uses.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
            get;
            // The setter's parameter carries the alias too, so both directions are recorded under
            // the same type-library name.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("ZENVANIX.IMSI_BOOL")]
            set;
        }
        
        /// <summary>
        /// An I4 identifier distinct from Index. This interface does not state how the two relate,
        /// so do not substitute one for the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Position of the tool as an I4. The server decides its base, as with Style.Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        int Index
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// MenuText follows the same get_/set_ pattern and shared-DispId rule as CommandName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        string get_MenuText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid);
        
        /// <summary>
        /// New text last, after lcid. Keep this DispId equal to get_MenuText's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        void set_MenuText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string prop);
        
        /// <summary>
        /// Unlike Style and the tables, Tool's Parent is typed IApplication and marshaled as an
        /// interface rather than IDispatch, so no cast is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        IApplication Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Prompt is another localizable read-write pair using the get_/set_ convention, with
        /// getter and setter sharing one DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        string get_Prompt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid);
        
        /// <summary>
        /// Keep this DispId equal to get_Prompt's. The value is the final argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        void set_Prompt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string prop);
        
        /// <summary>
        /// TooltipText completes the set of four parameterized string properties, each taking the
        /// same optional lcid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        string get_TooltipText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid);
        
        /// <summary>
        /// Keep this DispId equal to get_TooltipText's. The value is the final argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        void set_TooltipText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int lcid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string prop);
        
        /// <summary>
        /// Visible to macro callers, unlike Delete below. It takes no arguments, and any failure
        /// arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        void Activate();
        
        /// <summary>
        /// Restricted and hidden. The managed wrapper remains usable as a reference after the call,
        /// but what later calls do is up to the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void Delete();
        
        /// <summary>
        /// The same kind of Properties collection that Style exposes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        Properties Properties
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-write I4. The setter has no MarshalAs, but an int marshals as a 4-byte integer by
        /// default, so both directions use the same width.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        int Status
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            // The value passed here crosses as the default 4-byte integer, matching the getter's
            // explicit I4.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns the ImsiExtSrvType enum with no MarshalAs, so it crosses as the enum's
        /// underlying integer type. A number the enum does not name still converts without error,
        /// so switch statements on it need a default case.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        ImsiExtSrvType Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
            get;
        }
    }
    
    /// <summary>
    /// Tools interface, 6A48112D-E531-11CF-A115-00A024158DAF
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6A48112D-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface Tools : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Read-only. This interface offers no way to assign the active tool directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        Tool ActiveTool
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Same IApplication link as in the other interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        IApplication Application
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Number of tools as an I4, the bound for walking the indexer by number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Default Item member with a VARIANT index, as in Styles. The server decides which key
        /// kinds are accepted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Tool this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Typed IApplication like Tool.Parent, so no cast is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        IApplication Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Enumerator over the tools, wrapped from IEnumVARIANT for foreach. It is both restricted
        /// and hidden, unlike the Tables enumerator, but C# can still call it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        System.Collections.IEnumerator GetEnumerator();
    }
}
