namespace ZENVANIX {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Wrapper class for COM class ZENVANIX.CameraClass.
    /// </summary>
    [ComImport]
    [Guid("6A481006-E531-11CF-A115-00A024158DAF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CameraClass : ICamera, Camera {
        /// <summary>
        /// Wrapper for method Duplicate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(0x41)]
        [DispId(0x60010015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICamera Duplicate();
        
        /// <summary>
        /// Wrapper for method Orbit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60010016)]
        public virtual extern void Orbit(
            [In] double Angle, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object CameraCoordinates, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object XOrRight, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object YOrUp, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ZOrDirection);
        
        /// <summary>
        /// Wrapper for method Pan.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60010017)]
        public virtual extern void Pan([In] double AngleRight);
        
        /// <summary>
        /// Wrapper for method Rotate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60010018)]
        public virtual extern void Rotate(
            [In] double Angle, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object CameraCoordinates, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object XOrRight, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object YOrUp, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ZOrDirection);
        
        /// <summary>
        /// Wrapper for method Slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60010019)]
        public virtual extern void Slide(
            [In] double DistanceUp, 
            [In] double DistanceRight);
        
        /// <summary>
        /// Wrapper for method Tilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6001001a)]
        public virtual extern void Tilt([In] double AngleUp);
        
        /// <summary>
        /// Wrapper for method Track.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6001001b)]
        public virtual extern void Track([In] double DistanceForward);
        
        /// <summary>
        /// Wrapper for method Zoom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6001001c)]
        public virtual extern void Zoom([In] double ZoomFactor);
        
        /// <summary>
        /// Wrapper for method CameraSetSpaceParameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6001001d)]
        public virtual extern void CameraSetSpaceParameters(
            [In, MarshalAs(UnmanagedType.Interface)] IVertex pvPos, 
            [In, MarshalAs(UnmanagedType.Interface)] IVertex pvLook, 
            [In, MarshalAs(UnmanagedType.Interface)] IVertex pvU);
    }
}
