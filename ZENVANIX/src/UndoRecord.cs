/*
 * Declares the COM interop interface through which managed code reaches an undo record object in
 * the host application. Each member is InternalCall, so the runtime forwards the call to the COM
 * object by its dispatch id and marshals arguments as the attributes specify. Graphics are passed
 * in as IGraphic or Graphics interface pointers.
 */
namespace ZENVANIX
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    
    
    /// <summary>
    /// Because this is a ComImport dual interface, the vtable slots follow the declaration order
    /// below, so reordering, adding or removing members here would misroute early-bound calls.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("6A481136-E531-11CF-A115-00A024158DAF")]
    [ComImport()]
    public interface UndoRecord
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
        IDrawing Drawing
        {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743810)]
        string MenuText
        {
            // The getter converts the returned BSTR into a managed string, and the setter marshals
            // the managed string back into a BSTR for the COM call.
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1610743812)]
        object Parent
        {
            // Parent comes back as a raw IDispatch wrapped in object, so callers must cast it or
            // use late binding to reach its members.
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGraphic([In()] [MarshalAs(UnmanagedType.Interface)] IGraphic Graphic);
        
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGraphicForModify([In()] [MarshalAs(UnmanagedType.Interface)] IGraphic Graphic);
        
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        
        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        
        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteGraphic([In()] [MarshalAs(UnmanagedType.Interface)] IGraphic Graphic);
        
        /// <summary>
        /// pvarFlags is an optional VARIANT passed by reference; pass Type.Missing to leave it
        /// unset.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteGraphics([In()] [MarshalAs(UnmanagedType.Interface)] Graphics pGrs, [In()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object pvarFlags);
        
        /// <summary>
        /// pvarUndoSink has no Optional attribute, unlike pvarFlags above, so a VARIANT value must
        /// always be supplied.
        /// </summary>
        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CustomAction([In()] [MarshalAs(UnmanagedType.Struct)] ref object pvarUndoSink);
    }
}
