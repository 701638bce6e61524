namespace ZENVANIX
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using System;
    using System.Collections;

    #region Components

    /// <summary>
    /// represents the Views collection object.
    /// The Views collection object is a collection of View
    /// objects.
    /// </summary>
    [ComImport()]
    [Guid("6A481111-E531-11CF-A115-00A024158DAF")]
    [TypeLibType((short)0x1040)]
    public interface Views : IEnumerable
    {
        /// <summary>
        /// Returns the application for this Views collection.
        /// </summary>
        [DispId(0x60020000)]
        IApplication Application
        {
            // Each call hands back a COM reference; in long automation sessions release it with
            // Marshal.ReleaseComObject once it is no longer needed.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the number of views in the Views collection.
        /// </summary>
        [DispId(0x60020001)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020001)]
            get;
        }

        /// <summary>
        /// Retrieves a View based on an enumerator value or an Integer
        ///             index value, where the enumerator value is ordered by the
        ///             viewhandle property of the view object.
        /// </summary>
        [DispId(0)]
        View this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            // Index is marshalled as a VARIANT, so callers may pass an Integer position or an
            // enumerator value; the view handle ordering described above applies only to the
            // enumerator form.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the parent drawing for this Views collection.
        /// </summary>
        [DispId(0x60020003)]
        IDrawing Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The custom marshaler turns the COM IEnumVARIANT behind DISPID_NEWENUM (-4) into a .NET
        /// IEnumerator, so foreach over Views works; elements arrive as object and need a cast to
        /// View.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Both arguments are optional VARIANTs passed by ref; pass Type.Missing to omit one. A
        /// window handle and device context can be supplied so the new view draws into a
        /// caller-owned surface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        View Add([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object HWND, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object hDC);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        void Refresh();

        /// <summary>
        /// Hidden from type-library browsers by TypeLibFunc(1); it maps vp to a position in this
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        [DispId(0x60020007)]
        int _FindIndex([In] int vp);

        /// <summary>
        /// The argument is marshalled as IDispatch, so any automation object may be passed; it asks
        /// the views to invalidate that object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020008)]
        void InvalidateObject([In, MarshalAs(UnmanagedType.IDispatch)] object Object);
    }

    /// <summary>
    /// Represents a Window object.
    /// </summary>
    [ComImport()]
    [Guid("6A481124-E531-11CF-A115-00A024158DAF")]
    [TypeLibType((short)0x1040)]
    public interface Window
    {
        /// <summary>
        /// Returns or sets a value that indicates whether this window is active.
        /// 1: the specified window is the active window; 0: it is not active.
        /// </summary>
        [DispId(0x60020000)]
        [ComAliasName("ZENVANIX.VELRILIN_BOOL")]
        bool Active
        {
            // VELRILIN_BOOL is mapped to bool here, so the 1 and 0 in the summary read as true and
            // false.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [return: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            get;
        }

        /// <summary>
        /// Returns the parent Application object.
        /// </summary>
        [DispId(0x60020001)]
        IApplication Application
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns/sets the window caption.
        /// </summary>
        [DispId(0x60020002)]
        string Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Determines whether the rulers are displayed in the view window.
        /// 0 Not Display
        /// 1 Display
        /// </summary>
        [DispId(0x60020004)]
        [ComAliasName("ZENVANIX.VELRILIN_BOOL")]
        bool DisplayRulers
        {
            // TypeLibFunc(0x41) marks this accessor hidden and nonbrowsable in the type library;
            // it stays callable from .NET through this interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            [TypeLibFunc(0x41)]
            [return: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            [TypeLibFunc(0x41)]
            [param: In]
            [param: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            set;
        }

        /// <summary>
        /// Determines whether the scroll bars are displayed in the specified view window.
        /// 0 Not Display
        /// 1 Display
        /// </summary>
        [DispId(0x60020006)]
        [ComAliasName("ZENVANIX.VELRILIN_BOOL")]
        bool DisplayScrollBars
        {
            // Marked hidden like DisplayRulers; the VELRILIN_BOOL value maps to bool, true meaning
            // the scroll bars are shown.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020006)]
            [return: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            [TypeLibFunc(0x41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020006)]
            [param: In]
            [param: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            [TypeLibFunc(0x41)]
            set;
        }

        /// <summary>
        /// Returns/sets the window/viewport height
        /// </summary>
        [DispId(0x60020008)]
        double Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            get;
            // Height, Left, Top and Width are doubles in the application's own units, not whole
            // pixels.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns the index number of the specified window in the Windows collection.
        /// </summary>
        [DispId(0x6002000a)]
        int Index
        {
            // This is the position within the parent Windows collection, so it can change as
            // windows are opened or closed; WindowNumber is better for telling windows apart.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000a)]
            [TypeLibFunc(0x41)]
            get;
        }

        /// <summary>
        /// Returns/sets the window/viewport left
        /// </summary>
        [DispId(0x6002000b)]
        double Left
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000b)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns the parent Windows collection.
        /// </summary>
        [DispId(0x6002000d)]
        object Parent
        {
            // Typed as IDispatch object, not Windows, so cast the result to Windows before using
            // the collection members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000d)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [TypeLibFunc(0x41)]
            get;
        }

        /// <summary>
        /// Returns/sets the viewport top
        /// </summary>
        [DispId(0x6002000e)]
        double Top
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000e)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a value that indicates the type of window object
        /// </summary>
        [DispId(0x60020010)]
        VelrilinWindowType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020010)]
            get;
        }

        /// <summary>
        /// Returns the usable window height
        /// </summary>
        [DispId(0x60020011)]
        double UsableHeight
        {
            // This may be smaller than Height because rulers and scroll bars take room; prefer it
            // when fitting content.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020011)]
            get;
        }

        /// <summary>
        /// Returns the writable window width
        /// </summary>
        [DispId(0x60020012)]
        double UsableWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020012)]
            get;
        }

        /// <summary>
        /// Returns or sets a value that indicates whether the object is visible.
        /// </summary>
        [DispId(0x60020013)]
        [ComAliasName("ZENVANIX.VELRILIN_BOOL")]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020013)]
            [return: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020013)]
            [param: In]
            [param: ComAliasName("ZENVANIX.VELRILIN_BOOL")]
            set;
        }

        /// <summary>
        /// Returns/sets the width of the window/viewport
        /// </summary>
        [DispId(0x60020015)]
        double Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020015)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020015)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns this window's number.
        /// </summary>
        [DispId(0x60020017)]
        int WindowNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020017)]
            [TypeLibFunc(0x41)]
            get;
        }

        /// <summary>
        /// Returns/sets the window state.(VelrilinWindow....)
        /// </summary>
        [DispId(0x60020018)]
        VelrilinWindowState WindowState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020018)]
            [TypeLibFunc(0x41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020018)]
            [TypeLibFunc(0x41)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets/sets zoom relative to viewport
        /// </summary>
        [DispId(0x6002001a)]
        double Zoom
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001a)]
            [TypeLibFunc(0x41)]
            get;
            // Zoom is relative to the viewport, so resizing the window with Width or Height may
            // change what a given value shows.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001a)]
            [TypeLibFunc(0x41)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(0x41)]
        [DispId(0x6002001c)]
        void Activate();

        /// <summary>
        /// All three arguments are optional by-ref VARIANTs; pass Type.Missing for any that are not
        /// needed. Filename and Filter only matter when SaveChanges asks for a save.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(0x41)]
        [DispId(0x6002001d)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Filter);

        /// <summary>
        /// Each direction is an optional by-ref VARIANT; omitted directions are passed as
        /// Type.Missing. LargeScroll moves by larger steps than SmallScroll, which takes the same
        /// four arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002001e)]
        [TypeLibFunc(0x41)]
        void LargeScroll([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Down, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Up, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ToRight, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ToLeft);

        /// <summary>
        /// Returns a further Window on the same drawing; each Window returned is a separate COM
        /// object the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002001f)]
        [TypeLibFunc(0x41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Window NewWindow();

        /// <summary>
        /// Same argument rules as LargeScroll: four optional by-ref VARIANTs, one for each
        /// direction, with Type.Missing for unused ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020020)]
        [TypeLibFunc(0x41)]
        void SmallScroll([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Down, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Up, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ToRight, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ToLeft);
    }

    /// <summary>
    /// Represents a collection of Window objects that represent all open
    /// windows in each drawings.
    /// </summary>
    [ComImport()]
    [Guid("6A481125-E531-11CF-A115-00A024158DAF")]
    [TypeLibType((short)0x1250)]
    public interface Windows : IEnumerable
    {
        /// <summary>
        /// Returns the parent application for this windows collection.
        /// </summary>
        [DispId(0x60020000)]
        IApplication Application
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the number of windows in the windows collection.
        /// </summary>
        [DispId(0x60020001)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020001)]
            [TypeLibFunc(0x41)]
            get;
        }

        /// <summary>
        /// Retrieves a window from this collection based on an Integer index
        ///             value or an enumerator value, where the enumerator value is
        ///             based on elements in the collection.
        /// </summary>
        [DispId(0)]
        Window this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            // Index travels as a VARIANT, so either an Integer or an enumerator value is accepted;
            // the application decides how an out-of-range value fails, surfacing as a
            // COMException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [TypeLibFunc(0x41)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the parent object for this object.
        /// </summary>
        [DispId(0x60020003)]
        object Parent
        {
            // Returned as a plain IDispatch object; the caller must cast it to whatever type the
            // parent turns out to be.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x41)]
            [DispId(0x60020003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same DISPID_NEWENUM mapping as on Views: the IEnumVARIANT is wrapped as an IEnumerator
        /// so foreach works, and each element must be cast to Window.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
        [TypeLibFunc(0x41)]
        IEnumerator GetEnumerator();

        /// <summary>
        /// The layout follows the given VelrilinArrangeStyle and applies to every window in the
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [TypeLibFunc(0x41)]
        void Arrange([In] VelrilinArrangeStyle ArrangeStyle);
    }
    #endregion
}
