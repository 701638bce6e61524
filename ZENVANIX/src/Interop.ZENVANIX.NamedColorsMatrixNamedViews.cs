/*
 * Declares the managed side of a COM server's named colors, named views and matrix objects. The
 * members have no managed bodies, so every call goes through the runtime's COM interop layer to
 * the server, which does the work and owns the objects. NamedColors and NamedViews are
 * collections: they hand out NamedColor and NamedView items through an indexer, an enumerator or
 * Add, and they also look items up by an int key. MatrixClass is a creatable class bound to a COM
 * class identifier. GUIDs, DispIds and the order of members must match the server's type library,
 * so they cannot be edited freely.
 */
namespace ZENVANIX
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the interface identifier the runtime asks the COM object for when code casts to
    /// NamedColors, so changing it makes that cast fail. Deriving from IEnumerable lets foreach run
    /// through GetEnumerator below.
    /// </summary>
    [ComImport]
    [GuidAttribute("6A48111E-E531-11CF-A115-00A024158DAF")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface NamedColors : System.Collections.IEnumerable {
        /// <summary>
        /// The server's application object comes back as a COM interface pointer and is wrapped for
        /// managed use; the getter repeats the property's DispId because late-bound callers address
        /// the property by that id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        /// <summary>
        /// Read-only; this interface grows the collection only through Add, and NamedColor.Delete
        /// is the only removal shown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly. The key is an object marshaled as a VARIANT, so the server decides which key
        /// types and which base it accepts; if it rejects a key, the failing HRESULT is raised as
        /// an exception in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        NamedColor this[[InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
        }

        /// <summary>
        /// Typed only as object because it comes back as IDispatch; cast it to the interface you
        /// expect, or use late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard COM id for an enumerator. The custom marshaler wraps the
        /// IEnumVARIANT the server returns in a managed IEnumerator, so foreach yields each item as
        /// object and needs a cast to NamedColor. The marshaler type string names an assembly, and
        /// if it cannot be resolved at run time the call fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Name travels as a BSTR. Color is a plain int; the VELRILIN_COLOR alias only records the
        /// type library's typedef name and does not change marshaling. The new item comes back as a
        /// NamedColor interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        NamedColor Add([In] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [In] [ComAliasNameAttribute("ZENVANIX.VELRILIN_COLOR")] int Color);
        
        /// <summary>
        /// Takes an int key whose parameter name matches the items' _TableEntryID property and
        /// returns an int; what happens on an unknown key is the server's rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        int _FindIndex([In] int TableEntryID);
        
        /// <summary>
        /// Takes the same kind of int key as _FindIndex, but returns the item itself instead of a
        /// position, so one call replaces an index lookup followed by the indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        NamedColor _ObjectFromID([In] int TableEntryID);
    }

    /// <summary>
    /// DefaultMemberAttribute names Color, which also carries DispId 0, so late-bound callers that
    /// use a NamedColor as a plain value read and write Color.
    /// </summary>
    [ComImport]
    [GuidAttribute("6A48111D-E531-11CF-A115-00A024158DAF")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [DefaultMemberAttribute("Color")]
    public interface NamedColor {
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        /// <summary>
        /// Read and write share one DispId; IDispatch tells a get from a put by the invoke kind,
        /// not by the id. Any range for the channel is enforced by the server, not by this double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        double Blue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared like the channel properties. Any link between it, Hue, Saturation, the Red,
        /// Green and Blue values, and Color is kept by the server, so assume nothing about what a
        /// set here changes elsewhere.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        double Brightness {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The alias appears on the property, its return and its setter parameter. All three only
        /// document the type library name, and the value always crosses as an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [ComAliasNameAttribute("ZENVANIX.VELRILIN_COLOR")]
        int Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: ComAliasNameAttribute("ZENVANIX.VELRILIN_COLOR")]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.In()]
            [param: ComAliasNameAttribute("ZENVANIX.VELRILIN_COLOR")]
            set;
        }

        /// <summary>
        /// Same get/put pattern as Blue under its own DispId; set it through this property rather
        /// than Color if only one channel should be named in the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        double Green {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A double with the same get/put pairing; the declaration places no bounds on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        double Hue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only and assigned by the server. The int it returns is the kind of value
        /// NamedColors._FindIndex produces, which can be fed back to the collection's indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        int Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            get;
        }

        /// <summary>
        /// Marshaled as a BSTR in both directions. Whether empty, null or duplicate names are
        /// accepted is decided by the server when the setter runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [param: System.Runtime.InteropServices.In()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// As with the collection, Parent is typed object because it is returned as IDispatch, so
        /// callers must cast it before using it early-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
        }

        /// <summary>
        /// Read and write share DispId 1610743823, in the same pattern as Blue and Green.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        double Red {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Another double property with shared get/put DispIds; the server, not this declaration,
        /// defines its range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        double Saturation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// An int key for this item. Its name matches the parameter of NamedColors._FindIndex and
        /// _ObjectFromID, which take an int of the same name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        int _TableEntryID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
            [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
            get;
        }

        /// <summary>
        /// Acts on the server object. The managed wrapper for this NamedColor remains reachable
        /// until it is released or collected, so drop references to it after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// The name for the copy crosses as a BSTR, and the resulting item comes back as a new
        /// NamedColor interface reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        NamedColor Duplicate([In] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// ComImport on a class with a GUID binds it to a COM class identifier, so new MatrixClass()
    /// asks COM to create the server object. ClassInterfaceType.None means no class interface is
    /// generated, and each member is declared virtual extern so the runtime routes it to the COM
    /// object.
    /// </summary>
    [ComImport]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("6A481005-E531-11CF-A115-00A024158DAF")]
    [TypeLibTypeAttribute(((short)(2)))]
    public class MatrixClass : IMatrix, Matrix {
        
        /// <summary>
        /// Both indices are passed by value as ints. Their valid range is the server's rule, and if
        /// the server rejects a pair, the failing HRESULT is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetEntry([In] int i, [In] int j);
        
        /// <summary>
        /// Same index convention as GetEntry, with the new value e passed in last; i, j and e are
        /// all matched by position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetEntry([In] int i, [In] int j, [In] double e);
        
        /// <summary>
        /// Fills sixteen doubles in one call instead of sixteen GetEntry round trips. The values
        /// bind by position, in the declared order e00 through e33, so callers must pass their out
        /// variables in exactly that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEntries(out double e00, out double e01, out double e02, out double e03, out double e10, out double e11, out double e12, out double e13, out double e20, out double e21, out double e22, out double e23, out double e30, out double e31, out double e32, out double e33);
        
        /// <summary>
        /// Mirrors GetEntries: sixteen doubles in the same positional order. Because every argument
        /// is a double, swapping two still compiles and silently writes the wrong entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetEntries([In] double e00, [In] double e01, [In] double e02, [In] double e03, [In] double e10, [In] double e11, [In] double e12, [In] double e13, [In] double e20, [In] double e21, [In] double e22, [In] double e23, [In] double e30, [In] double e31, [In] double e32, [In] double e33);
        
        /// <summary>
        /// Returns the copy as an IMatrix interface, not as MatrixClass, so callers reach it
        /// through that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern IMatrix Duplicate();
        
        /// <summary>
        /// ArrayEntries is a VARIANT passed both in and out by reference; the server writes its
        /// array into it. Pass a variable and read it after the call, taking the element type and
        /// shape from what the server returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetArray([In] [MarshalAs(UnmanagedType.Struct)] [Out()] ref Object ArrayEntries);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Identity();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Invert();
        
        /// <summary>
        /// Four required doubles come first, then four optional VARIANTs passed by reference. For
        /// any optional one you leave out, pass System.Reflection.Missing.Value, which marshals as
        /// an absent optional argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Rotate([In] double XAxis, [In] double YAxis, [In] double ZAxis, [In] double Angle, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object XCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object YCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object ZCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object Concat);
        
        /// <summary>
        /// Same convention as Rotate: three scale factors, then optional center coordinates and
        /// Concat as by-reference VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Scale([In] double XScale, [In] double YScale, [In] double ZScale, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object XCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object YCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object ZCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object Concat);
        
        /// <summary>
        /// The counterpart of GetArray. The array is passed in a VARIANT by reference, and the
        /// server decides which shapes and element types it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetArray([In] [MarshalAs(UnmanagedType.Struct)] ref Object ArrayEntries);
        
        /// <summary>
        /// Only Concat is optional here, after the three required offsets.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Translate([In] double X, [In] double Y, [In] double Z, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object Concat);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Transpose();
        
        /// <summary>
        /// Seven positional doubles come before the optional VARIANTs. Since they share one type,
        /// mixing up the order of X, Y, Z, the scales and Angle compiles and goes unnoticed, so
        /// keep the declared order exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TranslateScaleAndRotateZ([In] double X, [In] double Y, [In] double Z, [In] double XScale, [In] double YScale, [In] double ZScale, [In] double Angle, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object XCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object YCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object ZCenter, [In] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref Object Concat);
        
        /// <summary>
        /// The argument is typed object and marshaled as an IDispatch pointer. The bool result is
        /// tagged with the VELRILIN_BOOL alias, which again only records the type library name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        [return: ComAliasNameAttribute("ZENVANIX.VELRILIN_BOOL")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsEqual([In] [MarshalAs(UnmanagedType.IDispatch)] object pIDisp);
    }

    /// <summary>
    /// Unlike NamedColor, Name has no setter in this declaration, and the item also exposes a
    /// Drawing reference and a settable BoundingBox.
    /// </summary>
    [ComImport]
    [GuidAttribute("6A48113C-E531-11CF-A115-00A024158DAF")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface NamedView {
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        /// <summary>
        /// Read-only position assigned by the server, usable as a key for the NamedViews indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }

        /// <summary>
        /// Read-only BSTR; this interface offers no setter for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
        }

        /// <summary>
        /// Int key whose name matches the parameter of NamedViews._FindIndex and _ObjectFromID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        int _TableEntryID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
            get;
        }

        /// <summary>
        /// Returns an IDrawing interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        IDrawing Drawing {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            get;
        }

        /// <summary>
        /// Both get and set pass the box as a COM interface pointer. The setter sends the server a
        /// reference to the given BoundingBox object, not field values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        BoundingBox BoundingBox {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [param: System.Runtime.InteropServices.In()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Removes the view on the server side. The managed reference to this NamedView should not
        /// be used afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// Takes the name for the new view as a BSTR and returns it as a NamedView interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        NamedView Duplicate([In] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Built like NamedColors: a COM collection that foreach can walk through GetEnumerator, with
    /// its own interface GUID.
    /// </summary>
    [ComImport]
    [GuidAttribute("6A48113D-E531-11CF-A115-00A024158DAF")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface NamedViews : System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        IApplication Application {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }

        /// <summary>
        /// Default member under DispId 0. The key is marshaled as a VARIANT, so what the server
        /// accepts as a key is its own rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        NamedView this[[InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
        }

        /// <summary>
        /// Same enumerator wiring as in NamedColors: the custom marshaler turns the server's
        /// IEnumVARIANT into a managed IEnumerator whose items must be cast to NamedView.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The name crosses as a BSTR, followed by four positional doubles. Passing XMax in place
        /// of XMin, or any other swap, still compiles, so keep the declared order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        NamedView Add([In] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [In] double XMin, [In] double YMin, [In] double XMax, [In] double YMax);
        
        /// <summary>
        /// Takes an int key with the same name as NamedView._TableEntryID and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        int _FindIndex([In] int TableEntryID);
        
        /// <summary>
        /// Uses the same int key as _FindIndex but returns the NamedView itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        NamedView _ObjectFromID([In] int TableEntryID);
    }
}
