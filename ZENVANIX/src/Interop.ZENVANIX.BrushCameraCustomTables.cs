/*
 * Declares .NET views of four COM interfaces from the ZENVANIX type library, so managed code can
 * drive a brush pattern, a camera, a single custom table and a collection of custom tables. Each
 * interface is ComImport and has no bodies, so the runtime carries every call through a COM
 * wrapper. Strings cross as BSTR, object arguments as VARIANT and interface arguments as COM
 * pointers. The signatures link the types: the collection returns and accepts ICustomTable objects
 * by integer ID, a table can hold other tables as entries, and both hand out ITableEntryIterator
 * objects. Declaration order in each interface fixes its vtable slots, so members must not be
 * reordered, inserted or removed.
 */
namespace ZENVANIX {

    /// <summary>
    /// Pattern built from items, each with a dash description in a VARIANT plus an origin and an
    /// angle. The type is flagged hidden and restricted, which keeps it out of ordinary
    /// type-library browsing and scripting. FDual and FDispatchable let it be called both through
    /// its vtable and through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.Guid("6A481145-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.ComImport()]
    public interface IBrushPattern {
        /// <summary>
        /// Appends an item from a dashes VARIANT, an origin and an angle. Unlike GetItem and
        /// SetItem, this signature carries no Width or Height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        void AddItem([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Dashes, [System.Runtime.InteropServices.In()] double XOrigin, [System.Runtime.InteropServices.In()] double YOrigin, [System.Runtime.InteropServices.In()] double Angle);

        /// <summary>
        /// Reads the item at Index into six out values, so the caller's variables need no initial
        /// value. Dashes comes back as whatever managed type the marshaller maps the VARIANT to, so
        /// callers must cast or type-test it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void GetItem([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object Dashes, [System.Runtime.InteropServices.Out()] out double XOrigin, [System.Runtime.InteropServices.Out()] out double YOrigin, [System.Runtime.InteropServices.Out()] out double Width, [System.Runtime.InteropServices.Out()] out double Height, [System.Runtime.InteropServices.Out()] out double Angle);

        /// <summary>
        /// Takes every field that GetItem returns, in the same order, so a read-modify-write round
        /// trip is GetItem, change values, then SetItem with the same Index. The ref on Dashes is
        /// required by the signature even though it is marked In.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void SetItem([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Dashes, [System.Runtime.InteropServices.In()] double XOrigin, [System.Runtime.InteropServices.In()] double YOrigin, [System.Runtime.InteropServices.In()] double Width, [System.Runtime.InteropServices.In()] double Height, [System.Runtime.InteropServices.In()] double Angle);
    }
    
    /// <summary>
    /// Camera moved by relative amounts: angles for Orbit, Rotate, Pan and Tilt, distances for
    /// Slide and Track, and a factor for Zoom. It also has a setter that takes three vertices.
    /// Unlike IBrushPattern, the type itself is neither hidden nor restricted.
    /// </summary>
    [System.Runtime.InteropServices.Guid("6A481112-E531-11CF-A115-00A024158DAF")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICamera {
        /// <summary>
        /// Returns an ICamera as a COM interface pointer. The member is hidden and restricted, so
        /// late-bound scripting clients do not list it, but early-bound callers through this
        /// interface can still call it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc((System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden))]
        [System.Runtime.InteropServices.DispId(1610743829)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICamera Duplicate();

        /// <summary>
        /// Takes an angle and four trailing VARIANTs marked Optional. From C#, a caller of a
        /// ComImport interface may leave out the ref keyword and omit these arguments, and the
        /// compiler then passes Type.Missing in their place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743830)]
        void Orbit([System.Runtime.InteropServices.In()] double Angle, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CameraCoordinates, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XOrRight, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YOrUp, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ZOrDirection);

        /// <summary>
        /// Takes a single angle by value with no optional arguments, as Tilt, Track and Zoom also
        /// do, so no VARIANT marshalling is involved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743831)]
        void Pan([System.Runtime.InteropServices.In()] double AngleRight);

        /// <summary>
        /// Has the same parameter shape as Orbit: one angle followed by four optional VARIANTs
        /// passed by reference. Each declaration must match the type library's signature exactly,
        /// because the vtable call pushes arguments as declared here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743832)]
        void Rotate([System.Runtime.InteropServices.In()] double Angle, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object CameraCoordinates, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XOrRight, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YOrUp, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ZOrDirection);

        /// <summary>
        /// Takes two doubles by value, DistanceUp first and then DistanceRight. Only their position
        /// tells them apart, so swapping them at a call site compiles without any error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743833)]
        void Slide([System.Runtime.InteropServices.In()] double DistanceUp, [System.Runtime.InteropServices.In()] double DistanceRight);

        /// <summary>
        /// Takes one angle named AngleUp, the vertical pairing of Pan's AngleRight.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743834)]
        void Tilt([System.Runtime.InteropServices.In()] double AngleUp);

        /// <summary>
        /// Takes one distance by value. Nothing in this declaration limits its sign or range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743835)]
        void Track([System.Runtime.InteropServices.In()] double DistanceForward);

        /// <summary>
        /// ZoomFactor is passed straight through. Nothing in this declaration rejects zero or
        /// negative values, so any such check is the callee's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743836)]
        void Zoom([System.Runtime.InteropServices.In()] double ZoomFactor);

        /// <summary>
        /// Sets the camera from three IVertex objects in the order pvPos, pvLook, pvU. Each one is
        /// marshalled as a COM interface pointer, so a null argument arrives as a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743837)]
        void CameraSetSpaceParameters([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVertex pvPos, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVertex pvLook, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVertex pvU);
    }

    /// <summary>
    /// Table whose entries are addressed by integer ID. An entry can hold a VARIANT value or a
    /// nested ICustomTable, and EntryIsTable reports which. Separate getter and setter pairs serve
    /// each kind, and several methods take a Visible flag alongside a name.
    /// </summary>
    [System.Runtime.InteropServices.Guid("692211A4-AB68-43BF-BB91-9E8788682B2A")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICustomTable {

        /// <summary>
        /// Declared as a SpecialName get_ method rather than a C# property because it takes an
        /// argument, so C# code calls get_Count directly. The optional Type argument has the same
        /// form as the one GetIterator takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743808)]
        int get_Count([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional()] ref int Type);

        /// <summary>
        /// Takes the same optional Type as get_Count and returns an ITableEntryIterator as a COM
        /// interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITableEntryIterator GetIterator([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional()] ref int Type);

        /// <summary>
        /// Adds a value entry and returns an int. Value is a VARIANT passed by reference, so a
        /// boxed number, a string or another object is converted to the matching VARIANT type on
        /// the way in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        int AddEntry([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value);

        /// <summary>
        /// Takes AddEntry's inputs plus an int ID and returns void, whereas AddEntry returns an
        /// int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void InsertEntry([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value, [System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// Mirrors AddEntry with an ICustomTable in place of the VARIANT and also returns an int.
        /// The table crosses as a COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        int AddTable([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICustomTable Table);

        /// <summary>
        /// Table counterpart of InsertEntry: it also takes a trailing int ID and returns void.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        void InsertTable([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICustomTable Table, [System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// Returns nothing. A failure reported by the callee's HRESULT therefore surfaces only as
        /// an exception, usually a COMException, raised by the runtime wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743814)]
        void DeleteEntry([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// The result is marshalled as a boolean under the VELRILIN_BOOL alias. The alias is
        /// metadata only and does not change marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743815)]
        [return: System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")]
        bool EntryIsTable([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// Read-only here. Renaming goes through SetEntryName, which also takes the Visible flag,
        /// not through a set_EntryName accessor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743816)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_EntryName([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// The argument order is ID, Visible, then the new name, which is called prop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743817)]
        void SetEntryName([System.Runtime.InteropServices.In()] int ID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string prop);

        /// <summary>
        /// Getter half of an indexed property. It shares its DispId with set_EntryValue, which is
        /// how IDispatch clients see the pair as one property with get and put. The result arrives
        /// as a VARIANT converted to a managed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743818)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_EntryValue([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// Setter half of EntryValue: the new value follows the ID and is passed by reference as a
        /// VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743818)]
        void set_EntryValue([System.Runtime.InteropServices.In()] int ID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object prop);

        /// <summary>
        /// Getter for an entry that holds a nested table, paired with set_EntryTable through their
        /// shared DispId. EntryIsTable is the call that reports which kind of content an entry
        /// holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743820)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICustomTable get_EntryTable([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// Replaces the nested table at ID. The interface pointer is passed by value, not by
        /// reference as the VARIANT in set_EntryValue is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743820)]
        void set_EntryTable([System.Runtime.InteropServices.In()] int ID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICustomTable prop);

        /// <summary>
        /// Searches by prefix, with the two flags exact and Visible, and returns an int. context is
        /// marked both In and Out, so its value goes to the callee and whatever the callee writes
        /// comes back into the caller's variable. The same variable can then be passed to the next
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743822)]
        int FindEntry([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string prefix, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool exact, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.Optional()] ref int context);

        /// <summary>
        /// The table's own ID, read-only here. The separate restricted _ID property below is
        /// set-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743823)]
        int ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743823)]
            get;
        }

        /// <summary>
        /// The table's name as a BSTR, read-only. ICustomTables.New is the member that takes a name
        /// when a table is produced.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743824)]
        string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743824)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returned through IDispatch as a plain object, so callers get a late-bound reference and
        /// must cast it or use dynamic to reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743825)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743825)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743826)]
        void Clear();

        /// <summary>
        /// Restricted, read-only int. Restricted members are left out of what type-library browsers
        /// and scripting hosts normally show, but they stay callable through this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743827)]
        int _Handle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
            [System.Runtime.InteropServices.DispId(1610743827)]
            get;
        }

        /// <summary>
        /// Set-only and restricted. C# can assign it but cannot read it back through this
        /// interface; the ID getter above is the only read path.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743828)]
        int _ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
            [System.Runtime.InteropServices.DispId(1610743828)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Set-only, restricted counterpart of Parent. The value is marshalled as IDispatch, so it
        /// must be an object the runtime can expose through that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743829)]
        object _Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
            [System.Runtime.InteropServices.DispId(1610743829)]
            [param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
    }

    /// <summary>
    /// Collection of custom tables that exposes an IDrawing Owner. It repeats ICustomTable's
    /// get_Count and GetIterator shapes and DispIds, and adds New, Add, Delete, indexed access
    /// through get_Item, and Find by prefix.
    /// </summary>
    [System.Runtime.InteropServices.Guid("D6CE937D-5EE9-4981-B24D-7B0CA1CB899A")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICustomTables {

        /// <summary>
        /// Same signature and DispId as ICustomTable.get_Count, but declared separately, so each
        /// interface keeps its own vtable slot for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(1610743808)]
        int get_Count([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional()] ref int Type);

        /// <summary>
        /// Same shape and DispId as ICustomTable.GetIterator, returning an ITableEntryIterator for
        /// the given optional Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITableEntryIterator GetIterator([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional()] ref int Type);

        /// <summary>
        /// Takes only a name and returns an ICustomTable. Add is a separate call that takes a table
        /// and a Visible flag and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICustomTable New([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Takes an existing table and returns an int. Here Visible comes after the table, whereas
        /// ICustomTable.AddTable takes name, then Visible, then table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        int Add([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICustomTable Table, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible);

        /// <summary>
        /// Takes an int ID and returns nothing, like ICustomTable.DeleteEntry, so failures surface
        /// only as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void Delete([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// DispId 0 makes this the default member, so IDispatch clients that index the collection
        /// directly reach it. In C# it is an ordinary method, called as get_Item(id).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICustomTable get_Item([System.Runtime.InteropServices.In()] int ID);

        /// <summary>
        /// Read-only IDrawing reference, marshalled as a COM interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743814)]
        IDrawing Owner {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743814)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Same parameter shape as ICustomTable.FindEntry, including the In and Out context
        /// argument that can be passed back on the next call, and it returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743815)]
        int Find([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string prefix, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool exact, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ZENVANIX.VELRILIN_BOOL")] bool Visible, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.Optional()] ref int context);
    }
}
