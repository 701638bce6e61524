/*
 * Declares the creatable COM class for a vertex, so managed code can instantiate it with new and
 * call it directly.
 */
namespace ZENVANIX
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6A481004-E531-11CF-A115-00A024158DAF")]
    public class VertexClass : Vertex, IVertex
    {
        /// <summary>
        /// Both methods are virtual extern, so each call goes to the COM object rather than to any
        /// managed body.
        /// </summary>
        [DispId(1610743830)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        [DispId(1610743831)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVertex Duplicate();
    }
}
