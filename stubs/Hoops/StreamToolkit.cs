// Stands in for the native HOOPS 3D toolkit (not available here): the stream toolkit types the opcode
// handlers derive from or pass around. They only hold what the wrapper hands over;
// the handler calls themselves go to HCSSTREAMPINVOKE.
using System;
using System.Runtime.InteropServices;

public enum TK_Status {
  TK_Normal = 0,
  TK_Complete = 1,
  TK_Error = 3
}

public class BBaseOpcodeHandler : IDisposable {
  protected bool swigCMemOwn;

  public BBaseOpcodeHandler(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
  }

  ~BBaseOpcodeHandler() {
    Dispose();
  }

  /// <summary>
  /// Frees nothing here, while the SWIG wrapper deletes the native handler it owns.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each call returns a fixed value and does nothing, while the SWIG wrapper forwards it to the
  /// native handler.
  /// </summary>
  public virtual TK_Status Read(BStreamFileToolkit tk) { return TK_Status.TK_Normal; }
  public virtual TK_Status Write(BStreamFileToolkit tk) { return TK_Status.TK_Normal; }
  public virtual TK_Status Execute(BStreamFileToolkit tk) { return TK_Status.TK_Normal; }
  public virtual TK_Status Interpret(BStreamFileToolkit tk, int key, int variant) { return TK_Status.TK_Normal; }
  public virtual TK_Status Interpret(BStreamFileToolkit tk, int key) { return TK_Status.TK_Normal; }
  public virtual TK_Status Interpret_special(BStreamFileToolkit tk, int key, string special) { return TK_Status.TK_Normal; }
  public virtual void Reset() { }
  public virtual bool Match_Instance(BStreamFileToolkit tk, Recorded_Instance instance) { return false; }
  public virtual TK_Status Clone(BStreamFileToolkit tk, SWIGTYPE_p_p_BBaseOpcodeHandler handler) { return TK_Status.TK_Normal; }
  public virtual bool NeedsContext(BStreamFileToolkit tk) { return false; }
}

/// <summary>The window opcode handler HTK_Window builds on.</summary>
public class TK_Window : BBaseOpcodeHandler {
  public TK_Window(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
  }
}

public class BStreamFileToolkit {
  private HandleRef swigCPtr;

  public BStreamFileToolkit(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(BStreamFileToolkit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class Recorded_Instance {
  public Recorded_Instance(IntPtr cPtr, bool cMemoryOwn) {
  }
}

public class SWIGTYPE_p_p_BBaseOpcodeHandler {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_p_BBaseOpcodeHandler(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_p_BBaseOpcodeHandler obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
