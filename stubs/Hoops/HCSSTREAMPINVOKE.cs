// Stands in for the native HOOPS 3D toolkit (not available here): the entry points behind the stream
// opcode handlers (TK_*, HTK_*). Nothing is streamed through them; each does nothing and returns defaults.
using System;
using System.Runtime.InteropServices;

internal static partial class HCSSTREAMPINVOKE {
  /// <summary>
  /// The upcast gives a null pointer whatever it is passed. A SWIG upcast instead returns the same
  /// native object's address seen as its base class, so here a base-class wrapper made from it
  /// holds no object.
  /// </summary>
  public static IntPtr HTK_Area_LightUpcast(IntPtr arg0) { return IntPtr.Zero; }
  public static void delete_HTK_Area_Light(HandleRef arg0) { }
  public static int HTK_Area_Light_Execute(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int HTK_Area_Light_ExecuteSwigExplicitHTK_Area_Light(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int HTK_Area_Light_Interpret__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3) { return default(int); }
  public static int HTK_Area_Light_InterpretSwigExplicitHTK_Area_Light__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3) { return default(int); }
  public static int HTK_Area_Light_Interpret__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2) { return default(int); }
  public static int HTK_Area_Light_InterpretSwigExplicitHTK_Area_Light__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2) { return default(int); }
  public static int HTK_Area_Light_Interpret_special(HandleRef arg0, HandleRef arg1, int arg2, string arg3) { return default(int); }
  public static int HTK_Area_Light_Interpret_specialSwigExplicitHTK_Area_Light(HandleRef arg0, HandleRef arg1, int arg2, string arg3) { return default(int); }
  public static int HTK_Area_Light_Clone(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int HTK_Area_Light_CloneSwigExplicitHTK_Area_Light(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  /// <summary>
  /// A SWIG constructor entry allocates a native handler and returns its address. This one returns
  /// a null pointer, so every wrapper built on it holds IntPtr.Zero and passes that back into the
  /// calls below.
  /// </summary>
  public static IntPtr new_HTK_Area_Light() { return IntPtr.Zero; }
  /// <summary>
  /// The ten delegates are dropped. In a SWIG binding, director_connect registers them so that
  /// native virtual calls reach the managed overrides. Here the toolkit never calls any override.
  /// </summary>
  public static void HTK_Area_Light_director_connect(HandleRef arg0, HTK_Area_Light.SwigDelegateHTK_Area_Light_0 arg1, HTK_Area_Light.SwigDelegateHTK_Area_Light_1 arg2, HTK_Area_Light.SwigDelegateHTK_Area_Light_2 arg3, HTK_Area_Light.SwigDelegateHTK_Area_Light_3 arg4, HTK_Area_Light.SwigDelegateHTK_Area_Light_4 arg5, HTK_Area_Light.SwigDelegateHTK_Area_Light_5 arg6, HTK_Area_Light.SwigDelegateHTK_Area_Light_6 arg7, HTK_Area_Light.SwigDelegateHTK_Area_Light_7 arg8, HTK_Area_Light.SwigDelegateHTK_Area_Light_8 arg9, HTK_Area_Light.SwigDelegateHTK_Area_Light_9 arg10) { }
  public static IntPtr HTK_LODUpcast(IntPtr arg0) { return IntPtr.Zero; }
  public static void delete_HTK_LOD(HandleRef arg0) { }
  public static int HTK_LOD_Execute(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int HTK_LOD_ExecuteSwigExplicitHTK_LOD(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int HTK_LOD_Interpret__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3) { return default(int); }
  public static int HTK_LOD_InterpretSwigExplicitHTK_LOD__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3) { return default(int); }
  public static int HTK_LOD_Interpret__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2) { return default(int); }
  public static int HTK_LOD_InterpretSwigExplicitHTK_LOD__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2) { return default(int); }
  public static int HTK_LOD_Interpret_special(HandleRef arg0, HandleRef arg1, int arg2, string arg3) { return default(int); }
  public static int HTK_LOD_Interpret_specialSwigExplicitHTK_LOD(HandleRef arg0, HandleRef arg1, int arg2, string arg3) { return default(int); }
  public static int HTK_LOD_Clone(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int HTK_LOD_CloneSwigExplicitHTK_LOD(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static IntPtr new_HTK_LOD() { return IntPtr.Zero; }
  public static void HTK_LOD_director_connect(HandleRef arg0, HTK_LOD.SwigDelegateHTK_LOD_0 arg1, HTK_LOD.SwigDelegateHTK_LOD_1 arg2, HTK_LOD.SwigDelegateHTK_LOD_2 arg3, HTK_LOD.SwigDelegateHTK_LOD_3 arg4, HTK_LOD.SwigDelegateHTK_LOD_4 arg5, HTK_LOD.SwigDelegateHTK_LOD_5 arg6, HTK_LOD.SwigDelegateHTK_LOD_6 arg7, HTK_LOD.SwigDelegateHTK_LOD_7 arg8, HTK_LOD.SwigDelegateHTK_LOD_8 arg9, HTK_LOD.SwigDelegateHTK_LOD_9 arg10) { }
  public static IntPtr HTK_WindowUpcast(IntPtr arg0) { return IntPtr.Zero; }
  public static void delete_HTK_Window(HandleRef arg0) { }
  public static int HTK_Window_Execute(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int HTK_Window_ExecuteSwigExplicitHTK_Window(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int HTK_Window_Interpret__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3) { return default(int); }
  public static int HTK_Window_InterpretSwigExplicitHTK_Window__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3) { return default(int); }
  public static int HTK_Window_Interpret__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2) { return default(int); }
  public static int HTK_Window_InterpretSwigExplicitHTK_Window__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2) { return default(int); }
  public static int HTK_Window_Interpret_special(HandleRef arg0, HandleRef arg1, int arg2, string arg3) { return default(int); }
  public static int HTK_Window_Interpret_specialSwigExplicitHTK_Window(HandleRef arg0, HandleRef arg1, int arg2, string arg3) { return default(int); }
  public static int HTK_Window_Clone(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int HTK_Window_CloneSwigExplicitHTK_Window(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static IntPtr new_HTK_Window() { return IntPtr.Zero; }
  public static void HTK_Window_director_connect(HandleRef arg0, HTK_Window.SwigDelegateHTK_Window_0 arg1, HTK_Window.SwigDelegateHTK_Window_1 arg2, HTK_Window.SwigDelegateHTK_Window_2 arg3, HTK_Window.SwigDelegateHTK_Window_3 arg4, HTK_Window.SwigDelegateHTK_Window_4 arg5, HTK_Window.SwigDelegateHTK_Window_5 arg6, HTK_Window.SwigDelegateHTK_Window_6 arg7, HTK_Window.SwigDelegateHTK_Window_7 arg8, HTK_Window.SwigDelegateHTK_Window_8 arg9, HTK_Window.SwigDelegateHTK_Window_9 arg10) { }
  public static IntPtr TK_Area_LightUpcast(IntPtr arg0) { return IntPtr.Zero; }
  public static void delete_TK_Area_Light(HandleRef arg0) { }
  public static IntPtr new_TK_Area_Light() { return IntPtr.Zero; }
  public static int TK_Area_Light_Read(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Area_Light_ReadSwigExplicitTK_Area_Light(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Area_Light_Write(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Area_Light_WriteSwigExplicitTK_Area_Light(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Area_Light_Clone(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int TK_Area_Light_CloneSwigExplicitTK_Area_Light(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int TK_Area_Light_ReadAscii(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Area_Light_WriteAscii(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static void TK_Area_Light_Reset(HandleRef arg0) { }
  public static void TK_Area_Light_ResetSwigExplicitTK_Area_Light(HandleRef arg0) { }
  public static void TK_Area_Light_SetPoints__SWIG_0(HandleRef arg0, int arg1, float[] arg2) { }
  public static void TK_Area_Light_SetPoints__SWIG_1(HandleRef arg0, int arg1) { }
  /// <summary>
  /// The points given to SetPoints are not kept. GetPoints returns a null pointer and GetCount
  /// returns 0, so nothing set on an area light can be read back, unlike the toolkit, which stores
  /// the points.
  /// </summary>
  public static IntPtr TK_Area_Light_GetPoints__SWIG_0(HandleRef arg0) { return IntPtr.Zero; }
  public static int TK_Area_Light_GetCount(HandleRef arg0) { return default(int); }
  public static void TK_Area_Light_SetOptions(HandleRef arg0, int arg1) { }
  public static int TK_Area_Light_GetOptions(HandleRef arg0) { return default(int); }
  public static void TK_Area_Light_director_connect(HandleRef arg0, TK_Area_Light.SwigDelegateTK_Area_Light_0 arg1, TK_Area_Light.SwigDelegateTK_Area_Light_1 arg2, TK_Area_Light.SwigDelegateTK_Area_Light_2 arg3, TK_Area_Light.SwigDelegateTK_Area_Light_3 arg4, TK_Area_Light.SwigDelegateTK_Area_Light_4 arg5, TK_Area_Light.SwigDelegateTK_Area_Light_5 arg6, TK_Area_Light.SwigDelegateTK_Area_Light_6 arg7, TK_Area_Light.SwigDelegateTK_Area_Light_7 arg8, TK_Area_Light.SwigDelegateTK_Area_Light_8 arg9, TK_Area_Light.SwigDelegateTK_Area_Light_9 arg10) { }
  public static IntPtr TK_LODUpcast(IntPtr arg0) { return IntPtr.Zero; }
  public static void delete_TK_LOD(HandleRef arg0) { }
  public static IntPtr new_TK_LOD() { return IntPtr.Zero; }
  public static int TK_LOD_Read(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_LOD_ReadSwigExplicitTK_LOD(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_LOD_Write(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_LOD_WriteSwigExplicitTK_LOD(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_LOD_Clone(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int TK_LOD_CloneSwigExplicitTK_LOD(HandleRef arg0, HandleRef arg1, HandleRef arg2) { return default(int); }
  public static int TK_LOD_ReadAscii(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_LOD_WriteAscii(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static void TK_LOD_Reset(HandleRef arg0) { }
  public static void TK_LOD_ResetSwigExplicitTK_LOD(HandleRef arg0) { }
  public static void TK_LOD_director_connect(HandleRef arg0, TK_LOD.SwigDelegateTK_LOD_0 arg1, TK_LOD.SwigDelegateTK_LOD_1 arg2, TK_LOD.SwigDelegateTK_LOD_2 arg3, TK_LOD.SwigDelegateTK_LOD_3 arg4, TK_LOD.SwigDelegateTK_LOD_4 arg5, TK_LOD.SwigDelegateTK_LOD_5 arg6, TK_LOD.SwigDelegateTK_LOD_6 arg7, TK_LOD.SwigDelegateTK_LOD_7 arg8, TK_LOD.SwigDelegateTK_LOD_8 arg9, TK_LOD.SwigDelegateTK_LOD_9 arg10) { }
  public static IntPtr TK_TerminatorUpcast(IntPtr arg0) { return IntPtr.Zero; }
  public static void delete_TK_Terminator(HandleRef arg0) { }
  public static IntPtr new_TK_Terminator__SWIG_0(char arg0, bool arg1) { return IntPtr.Zero; }
  public static IntPtr new_TK_Terminator__SWIG_1(char arg0) { return IntPtr.Zero; }
  public static int TK_Terminator_Read(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_ReadSwigExplicitTK_Terminator(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_Write(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_WriteSwigExplicitTK_Terminator(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_Execute(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_ExecuteSwigExplicitTK_Terminator(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_ReadAscii(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static int TK_Terminator_WriteAscii(HandleRef arg0, HandleRef arg1) { return default(int); }
  public static void TK_Terminator_director_connect(HandleRef arg0, TK_Terminator.SwigDelegateTK_Terminator_0 arg1, TK_Terminator.SwigDelegateTK_Terminator_1 arg2, TK_Terminator.SwigDelegateTK_Terminator_2 arg3, TK_Terminator.SwigDelegateTK_Terminator_3 arg4, TK_Terminator.SwigDelegateTK_Terminator_4 arg5, TK_Terminator.SwigDelegateTK_Terminator_5 arg6, TK_Terminator.SwigDelegateTK_Terminator_6 arg7, TK_Terminator.SwigDelegateTK_Terminator_7 arg8, TK_Terminator.SwigDelegateTK_Terminator_8 arg9, TK_Terminator.SwigDelegateTK_Terminator_9 arg10) { }

  /// <summary>Exceptions raised by managed callbacks during a native call; the stand-in never raises any.</summary>
  public class SWIGPendingException {
    [System.ThreadStatic] private static Exception pendingException;
    public static bool Pending { get { return pendingException != null; } }
    /// <summary>
    /// An exception already pending is overwritten without notice. The SWIG-generated class instead
    /// throws when an earlier pending exception was never retrieved, and it counts pending
    /// exceptions under a lock.
    /// </summary>
    public static void Set(Exception e) { pendingException = e; }
    public static Exception Retrieve() { Exception e = pendingException; pendingException = null; return e; }
  }
}
