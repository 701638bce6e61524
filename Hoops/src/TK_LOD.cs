/// <summary>
/// Wraps a native TK_LOD object as a BBaseOpcodeHandler and forwards Read, Write, Clone, ReadAscii,
/// WriteAscii and Reset to HCSSTREAMPINVOKE. Calls that can fail check for a pending native
/// exception afterwards and throw it. The parameterless constructor creates an owned native object
/// and connects callbacks for every overridable method that a subclass replaces, so native code
/// reaches C# overrides, including ones this class does not declare itself, such as Execute and
/// Interpret. Dispose frees the native object once, and only when this wrapper owns it, before
/// handing off to the base class.
/// </summary>
public class TK_LOD : BBaseOpcodeHandler {
    /// <summary>
    /// Pointer kept for this class's own native calls; the base class holds the pointer converted
    /// by TK_LODUpcast.
    /// </summary>
    private System.Runtime.InteropServices.HandleRef swigCPtr;

    public TK_LOD(nint cPtr, bool cMemoryOwn) : base(HCSSTREAMPINVOKE.TK_LODUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new System.Runtime.InteropServices.HandleRef((object)this, cPtr);
    }

    /// <summary>
    /// A null obj maps to a zero handle, so callers can pass a missing handler without a null
    /// check.
    /// </summary>
    public static System.Runtime.InteropServices.HandleRef getCPtr(TK_LOD obj) {
        return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
    }

    ~TK_LOD() {
        Dispose();
    }

    /// <summary>
    /// Clearing swigCMemOwn before delete_TK_LOD makes repeated Dispose calls harmless for the
    /// native object; the handle is zeroed whether or not this wrapper owned it.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != System.IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          HCSSTREAMPINVOKE.delete_TK_LOD(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }
    /// <summary>
    /// Owns the new native object, then connects callbacks; connecting needs swigCPtr already set
    /// by the chained constructor.
    /// </summary>
    public TK_LOD() : this(HCSSTREAMPINVOKE.new_TK_LOD(), true) {
      SwigDirectorConnect();
    }

    public override TK_Status Read(BStreamFileToolkit tk) {
      // A subclass goes through the explicit entry so that base.Read from an override runs
      // TK_LOD's native Read rather than returning to the override through its callback.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(TK_LOD)) ? HCSSTREAMPINVOKE.TK_LOD_Read(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.TK_LOD_ReadSwigExplicitTK_LOD(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TK_Status Write(BStreamFileToolkit tk) {
      // Same dispatch rule as Read: the type must equal TK_LOD exactly, so any subclass takes the
      // explicit path.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(TK_LOD)) ? HCSSTREAMPINVOKE.TK_LOD_Write(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.TK_LOD_WriteSwigExplicitTK_LOD(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Clone returns its result through the handler wrapper; the status only reports success or
    /// failure.
    /// </summary>
    public override TK_Status Clone(BStreamFileToolkit tk, SWIGTYPE_p_p_BBaseOpcodeHandler handler) {
      TK_Status ret = (TK_Status)((this.GetType() == typeof(TK_LOD)) ? HCSSTREAMPINVOKE.TK_LOD_Clone(swigCPtr, BStreamFileToolkit.getCPtr(tk), SWIGTYPE_p_p_BBaseOpcodeHandler.getCPtr(handler)) : HCSSTREAMPINVOKE.TK_LOD_CloneSwigExplicitTK_LOD(swigCPtr, BStreamFileToolkit.getCPtr(tk), SWIGTYPE_p_p_BBaseOpcodeHandler.getCPtr(handler)));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Not virtual and not among the connected callbacks, so it always calls the native
    /// TK_LOD_ReadAscii directly, whatever the runtime type.
    /// </summary>
    public TK_Status ReadAscii(BStreamFileToolkit tk) {
      TK_Status ret = (TK_Status)HCSSTREAMPINVOKE.TK_LOD_ReadAscii(swigCPtr, BStreamFileToolkit.getCPtr(tk));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Like ReadAscii, it goes straight to native code and cannot be redirected by a subclass.
    /// </summary>
    public TK_Status WriteAscii(BStreamFileToolkit tk) {
      TK_Status ret = (TK_Status)HCSSTREAMPINVOKE.TK_LOD_WriteAscii(swigCPtr, BStreamFileToolkit.getCPtr(tk));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Uses the same exact-type dispatch as Read, but there is no pending-exception check after the
    /// call.
    /// </summary>
    public override void Reset() {
      if (this.GetType() == typeof(TK_LOD)) HCSSTREAMPINVOKE.TK_LOD_Reset(swigCPtr); else HCSSTREAMPINVOKE.TK_LOD_ResetSwigExplicitTK_LOD(swigCPtr);
    }

  /// <summary>
  /// Execute, Interpret, Interpret_special, Match_Instance and NeedsContext are checked here too,
  /// although TK_LOD does not override them, so a subclass override of any of them still reaches
  /// native callers.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("Read", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateTK_LOD_0(SwigDirectorRead);
    if (SwigDerivedClassHasMethod("Write", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateTK_LOD_1(SwigDirectorWrite);
    if (SwigDerivedClassHasMethod("Execute", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateTK_LOD_2(SwigDirectorExecute);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateTK_LOD_3(SwigDirectorInterpret__SWIG_0);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateTK_LOD_4(SwigDirectorInterpret__SWIG_1);
    if (SwigDerivedClassHasMethod("Interpret_special", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateTK_LOD_5(SwigDirectorInterpret_special);
    if (SwigDerivedClassHasMethod("Reset", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateTK_LOD_6(SwigDirectorReset);
    if (SwigDerivedClassHasMethod("Match_Instance", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateTK_LOD_7(SwigDirectorMatch_Instance);
    if (SwigDerivedClassHasMethod("Clone", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateTK_LOD_8(SwigDirectorClone);
    if (SwigDerivedClassHasMethod("NeedsContext", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateTK_LOD_9(SwigDirectorNeedsContext);
    HCSSTREAMPINVOKE.TK_LOD_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9);
  }

  /// <summary>
  /// True only when the method matching these exact parameter types is declared in a strict
  /// subclass of TK_LOD. An override declared in TK_LOD itself, such as Read, gives false for a
  /// plain TK_LOD.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, System.Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(TK_LOD));
    return hasDerivedMethod;
  }

  /// <summary>
  /// The temporary toolkit wrapper is non-owning (false), so it never frees the native toolkit
  /// passed in by the caller.
  /// </summary>
  private int SwigDirectorRead(System.IntPtr tk) {
    return (int)Read(new BStreamFileToolkit(tk, false));
  }

  private int SwigDirectorWrite(System.IntPtr tk) {
    return (int)Write(new BStreamFileToolkit(tk, false));
  }

  private int SwigDirectorExecute(System.IntPtr tk) {
    return (int)Execute(new BStreamFileToolkit(tk, false));
  }

  /// <summary>
  /// Three-argument Interpret callback, paired with swigMethodTypes3 and SwigDelegateTK_LOD_3.
  /// </summary>
  private int SwigDirectorInterpret__SWIG_0(System.IntPtr tk, int key, int variant) {
    return (int)Interpret(new BStreamFileToolkit(tk, false), key, variant);
  }

  private int SwigDirectorInterpret__SWIG_1(System.IntPtr tk, int key) {
    return (int)Interpret(new BStreamFileToolkit(tk, false), key);
  }

  private int SwigDirectorInterpret_special(System.IntPtr tk, int key, string special) {
    return (int)Interpret_special(new BStreamFileToolkit(tk, false), key, special);
  }

  /// <summary>
  /// Reset takes no pointers, so it calls the override directly with nothing to wrap.
  /// </summary>
  private void SwigDirectorReset() {
    Reset();
  }

  private bool SwigDirectorMatch_Instance(System.IntPtr tk, System.IntPtr instance) {
    return Match_Instance(new BStreamFileToolkit(tk, false), new Recorded_Instance(instance, false));
  }

  /// <summary>
  /// handler is wrapped without ownership, so the native pointer-to-pointer slot stays owned by the
  /// caller.
  /// </summary>
  private int SwigDirectorClone(System.IntPtr tk, System.IntPtr handler) {
    return (int)Clone(new BStreamFileToolkit(tk, false), new SWIGTYPE_p_p_BBaseOpcodeHandler(handler, false));
  }

  private bool SwigDirectorNeedsContext(System.IntPtr tk) {
    return NeedsContext(new BStreamFileToolkit(tk, false));
  }

  /// <summary>
  /// Index n here matches swigDelegate n and the nth argument of TK_LOD_director_connect; changing
  /// one list means changing all three.
  /// </summary>
  private static System.Type[] swigMethodTypes0 = new System.Type[] { typeof(BStreamFileToolkit) };
  private static System.Type[] swigMethodTypes1 = new System.Type[] { typeof(BStreamFileToolkit) };
  private static System.Type[] swigMethodTypes2 = new System.Type[] { typeof(BStreamFileToolkit) };
  private static System.Type[] swigMethodTypes3 = new System.Type[] { typeof(BStreamFileToolkit), typeof(int), typeof(int) };
  private static System.Type[] swigMethodTypes4 = new System.Type[] { typeof(BStreamFileToolkit), typeof(int) };
  private static System.Type[] swigMethodTypes5 = new System.Type[] { typeof(BStreamFileToolkit), typeof(int), typeof(string) };
  private static System.Type[] swigMethodTypes6 = new System.Type[] {  };
  private static System.Type[] swigMethodTypes7 = new System.Type[] { typeof(BStreamFileToolkit), typeof(Recorded_Instance) };
  private static System.Type[] swigMethodTypes8 = new System.Type[] { typeof(BStreamFileToolkit), typeof(SWIGTYPE_p_p_BBaseOpcodeHandler) };
  private static System.Type[] swigMethodTypes9 = new System.Type[] { typeof(BStreamFileToolkit) };

  /// <summary>
  /// Native callback shapes: pointers as IntPtr, TK_Status as int, bool passed as it is.
  /// </summary>
  public delegate int SwigDelegateTK_LOD_0(System.IntPtr tk);
  public delegate int SwigDelegateTK_LOD_1(System.IntPtr tk);
  public delegate int SwigDelegateTK_LOD_2(System.IntPtr tk);
  public delegate int SwigDelegateTK_LOD_3(System.IntPtr tk, int key, int variant);
  public delegate int SwigDelegateTK_LOD_4(System.IntPtr tk, int key);
  public delegate int SwigDelegateTK_LOD_5(System.IntPtr tk, int key, string special);
  public delegate void SwigDelegateTK_LOD_6();
  public delegate bool SwigDelegateTK_LOD_7(System.IntPtr tk, System.IntPtr instance);
  public delegate int SwigDelegateTK_LOD_8(System.IntPtr tk, System.IntPtr handler);
  public delegate bool SwigDelegateTK_LOD_9(System.IntPtr tk);

  /// <summary>
  /// Holding the delegates in fields keeps them from being collected while native code still holds
  /// them as callbacks.
  /// </summary>
  private SwigDelegateTK_LOD_0 swigDelegate0;
  private SwigDelegateTK_LOD_1 swigDelegate1;
  private SwigDelegateTK_LOD_2 swigDelegate2;
  private SwigDelegateTK_LOD_3 swigDelegate3;
  private SwigDelegateTK_LOD_4 swigDelegate4;
  private SwigDelegateTK_LOD_5 swigDelegate5;
  private SwigDelegateTK_LOD_6 swigDelegate6;
  private SwigDelegateTK_LOD_7 swigDelegate7;
  private SwigDelegateTK_LOD_8 swigDelegate8;
  private SwigDelegateTK_LOD_9 swigDelegate9;

}
