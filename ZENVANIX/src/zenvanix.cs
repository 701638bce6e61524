/*
 * Declares COM interop interfaces for a host application's add-in list and event-callback
 * settings, so managed code can call host objects through their GUIDs. No method bodies exist:
 * each member is InternalCall, and the runtime forwards the call through the COM object's dual
 * interface. AddIns hands out AddIn entries by index or enumeration, and both lead back to the
 * host through Application and Parent. ApplicationCallbacks holds string properties and
 * registration methods that name procedures the host is to run on events.
 */
namespace ZENVANIX
{

    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// AddIn
    /// </summary>
    [Guid("6a48112e-e531-11cf-a115-00a024158daf")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface AddIn
    {

        /// <summary>
        /// For ComImport interfaces, declaration order sets the vtable slot each member binds to,
        /// so reordering, inserting or removing members here makes calls land on the wrong native
        /// function.
        /// </summary>
        [DispId(1610743808)]
        IApplication Application
        {
            // The accessor repeats the property's DispId so late-bound IDispatch calls and
            // early-bound vtable calls reach the same member.
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only on the managed side, because no setter is declared, so callers cannot move an
        /// add-in by assigning to this.
        /// </summary>
        [DispId(1610743809)]
        int Index
        {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610743810)]
        string Name
        {
            [DispId(1610743810)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Marshalled as IDispatch rather than a typed interface, so the returned parent can only
        /// be used late-bound unless it is cast to a known interface.
        /// </summary>
        [DispId(1610743811)]
        object Parent
        {
            [DispId(1610743811)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Delete is invoked on the COM object itself; afterwards the managed wrapper may still
        /// exist but points at a removed entry.
        /// </summary>
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
    }

    /// <summary>
    /// AddIns
    /// </summary>
    [Guid("6a48112f-e531-11cf-a115-00a024158daf")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [DefaultMemberAttribute("Item")]
    public interface AddIns : System.Collections.IEnumerable
    {

        /// <summary>
        /// The slot order here differs from AddIn's only after Count, so each interface's own
        /// declaration order must be kept separately.
        /// </summary>
        [DispId(1610743808)]
        IApplication Application
        {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Pairs with get_Item to walk entries by position, as an alternative to GetEnumerator.
        /// </summary>
        [DispId(1610743809)]
        int Count
        {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this the default member, matching DefaultMemberAttribute("Item"). The
        /// index is passed as a VARIANT, so it can hold a number or a name depending on what the
        /// host accepts.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AddIn get_Item([In][MarshalAs(UnmanagedType.Struct)] ref  object Index);

        /// <summary>
        /// Parent is late-bound here as well, just as on AddIn.
        /// </summary>
        [DispId(1610743811)]
        object Parent
        {
            [DispId(1610743811)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler wraps the host's
        /// IEnumVARIANT as an IEnumerator, which is what lets foreach over AddIns work. The 'new'
        /// modifier hides IEnumerable.GetEnumerator so this COM-backed version is used.
        /// </summary>
        [TypeLibFunc((short)(1))]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// ApplicationCallbacks
    /// </summary>
    [Guid("6a481104-e531-11cf-a115-00a024158daf")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface ApplicationCallbacks
    {

        /// <summary>
        /// The getter and setter share one DispId, so each property takes a single id for both
        /// directions.
        /// </summary>
        [DispId(1610743808)]
        string OnData
        {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The assigned value is marshalled in as a BSTR holding a procedure name for the host
            // to run.
            [DispId(1610743808)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1610743810)]
        string OnDoubleClick
        {
            [DispId(1610743810)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743810)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1610743812)]
        string OnDrawingActivate
        {
            [DispId(1610743812)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743812)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1610743814)]
        string OnDrawingDeactivate
        {
            [DispId(1610743814)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743814)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1610743816)]
        string OnEntry
        {
            [DispId(1610743816)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743816)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Procedure is marked Optional as a VARIANT, so callers may omit it where the host allows
        /// that.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKey([In][MarshalAs(UnmanagedType.BStr)] string Key, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref  object Procedure);

        /// <summary>
        /// Takes two plain BSTRs, a display text and a procedure name.
        /// </summary>
        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRepeat([In][MarshalAs(UnmanagedType.BStr)] string Text, [In][MarshalAs(UnmanagedType.BStr)] string Procedure);

        /// <summary>
        /// EarliestTime is a required VARIANT, while LatestTime and Schedule are optional VARIANTs,
        /// so only the first two arguments must be supplied.
        /// </summary>
        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTime([In][MarshalAs(UnmanagedType.Struct)] ref  object EarliestTime, [In][MarshalAs(UnmanagedType.BStr)] string Procedure, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref  object LatestTime, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref  object Schedule);

        /// <summary>
        /// Has the same shape as OnRepeat: a label text plus the procedure the host is to call.
        /// </summary>
        [DispId(1610743821)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnUndo([In][MarshalAs(UnmanagedType.BStr)] string Text, [In][MarshalAs(UnmanagedType.BStr)] string Procedure);

        /// <summary>
        /// This is the last declared member, so new members can only be appended after it without
        /// shifting any existing slot.
        /// </summary>
        [DispId(1610743822)]
        string OnWindow
        {
            [DispId(1610743822)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743822)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
