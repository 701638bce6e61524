/// <summary>
/// Wraps a native HTK_LOD object, extending the TK_LOD wrapper, and routes calls both ways between
/// C# and the native library. Outward, Execute, both Interpret overloads, Interpret_special and
/// Clone pass the native pointer to HCSSTREAMPINVOKE and rethrow any exception the native side left
/// pending. Inward, the parameterless constructor creates the native object and then connects
/// callbacks, so native code can reach methods a C# subclass overrides. Those callbacks wrap raw
/// pointers in non-owning proxies. Dispose frees the native object once, and only when this wrapper
/// owns it.
/// </summary>
public class HTK_LOD : TK_LOD {
    /// <summary>
    /// Holds this object's own view of the native pointer, separate from the upcast pointer kept by
    /// the base class, and is reset to a zero handle once disposed.
    /// </summary>
    private System.Runtime.InteropServices.HandleRef swigCPtr;

    /// <summary>
    /// The base class receives the pointer converted by HTK_LODUpcast, while this class keeps the
    /// unconverted cPtr; cMemoryOwn decides whether Dispose may delete the native object.
    /// </summary>
    public HTK_LOD(nint cPtr, bool cMemoryOwn) : base(HCSSTREAMPINVOKE.HTK_LODUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new System.Runtime.InteropServices.HandleRef((object)this, cPtr);
    }

    /// <summary>
    /// Lets other wrappers pass this object to native calls; a null obj becomes a zero handle
    /// rather than throwing.
    /// </summary>
    public static System.Runtime.InteropServices.HandleRef getCPtr(HTK_LOD obj) {
        return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// A finalizer runs only if Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~HTK_LOD() {
        Dispose();
    }

    /// <summary>
    /// The native delete runs at most once: swigCMemOwn is cleared before deleting, so a second
    /// call (explicit, or from the finalizer) only resets the handle and calls base.Dispose again.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        // A wrapper built with cMemoryOwn false, such as the toolkit proxies made in the callbacks
        // below, never deletes the native object.
        if(swigCPtr.Handle != System.IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          HCSSTREAMPINVOKE.delete_HTK_LOD(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }
    public override TK_Status Execute(BStreamFileToolkit tk) {
      // An object whose runtime type is exactly HTK_LOD uses the normal native entry. A subclass
      // uses the explicit entry, so a subclass override that calls base.Execute runs HTK_LOD's
      // native code instead of being sent back to its own override through the connected callback.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(HTK_LOD)) ? HCSSTREAMPINVOKE.HTK_LOD_Execute(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.HTK_LOD_ExecuteSwigExplicitHTK_LOD(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
      // Native code cannot throw into C#, so an error it raised is stored and thrown here after
      // the call returns.
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TK_Status Interpret(BStreamFileToolkit tk, int key, int variant) {
      // Same type check as Execute; this overload carries both key and variant.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(HTK_LOD)) ? HCSSTREAMPINVOKE.HTK_LOD_Interpret__SWIG_0(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, variant) : HCSSTREAMPINVOKE.HTK_LOD_InterpretSwigExplicitHTK_LOD__SWIG_0(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, variant));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TK_Status Interpret(BStreamFileToolkit tk, int key) {
      // Two-argument overload, matched to its own callback by swigMethodTypes4.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(HTK_LOD)) ? HCSSTREAMPINVOKE.HTK_LOD_Interpret__SWIG_1(swigCPtr, BStreamFileToolkit.getCPtr(tk), key) : HCSSTREAMPINVOKE.HTK_LOD_InterpretSwigExplicitHTK_LOD__SWIG_1(swigCPtr, BStreamFileToolkit.getCPtr(tk), key));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TK_Status Interpret_special(BStreamFileToolkit tk, int key, string special) {
      // special is passed to the native call as a string argument.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(HTK_LOD)) ? HCSSTREAMPINVOKE.HTK_LOD_Interpret_special(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, special) : HCSSTREAMPINVOKE.HTK_LOD_Interpret_specialSwigExplicitHTK_LOD(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, special));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TK_Status Clone(BStreamFileToolkit tk, SWIGTYPE_p_p_BBaseOpcodeHandler handler) {
      // handler is the pointer-to-pointer wrapper through which the native call returns the copy
      // it creates.
      TK_Status ret = (TK_Status)((this.GetType() == typeof(HTK_LOD)) ? HCSSTREAMPINVOKE.HTK_LOD_Clone(swigCPtr, BStreamFileToolkit.getCPtr(tk), SWIGTYPE_p_p_BBaseOpcodeHandler.getCPtr(handler)) : HCSSTREAMPINVOKE.HTK_LOD_CloneSwigExplicitHTK_LOD(swigCPtr, BStreamFileToolkit.getCPtr(tk), SWIGTYPE_p_p_BBaseOpcodeHandler.getCPtr(handler)));
      if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Creates the native object and owns it (true). Callbacks are connected only after the base
    /// constructors have stored the pointer that HTK_LOD_director_connect needs.
    /// </summary>
    public HTK_LOD() : this(HCSSTREAMPINVOKE.new_HTK_LOD(), true) {
      SwigDirectorConnect();
    }

  /// <summary>
  /// Only methods that a subclass overrides get a delegate. The rest stay null, and the native side
  /// then keeps its own behaviour for them. The delegates live in instance fields so they stay
  /// reachable while native code holds them as callbacks.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("Read", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateHTK_LOD_0(SwigDirectorRead);
    if (SwigDerivedClassHasMethod("Write", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateHTK_LOD_1(SwigDirectorWrite);
    if (SwigDerivedClassHasMethod("Execute", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateHTK_LOD_2(SwigDirectorExecute);
    // Interpret has two overloads, told apart by swigMethodTypes3 and swigMethodTypes4, and each
    // gets its own delegate slot.
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateHTK_LOD_3(SwigDirectorInterpret__SWIG_0);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateHTK_LOD_4(SwigDirectorInterpret__SWIG_1);
    if (SwigDerivedClassHasMethod("Interpret_special", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateHTK_LOD_5(SwigDirectorInterpret_special);
    if (SwigDerivedClassHasMethod("Reset", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateHTK_LOD_6(SwigDirectorReset);
    if (SwigDerivedClassHasMethod("Match_Instance", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateHTK_LOD_7(SwigDirectorMatch_Instance);
    if (SwigDerivedClassHasMethod("Clone", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateHTK_LOD_8(SwigDirectorClone);
    if (SwigDerivedClassHasMethod("NeedsContext", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateHTK_LOD_9(SwigDirectorNeedsContext);
    // The ten delegates are passed in a fixed order that matches swigDelegate0 to swigDelegate9
    // and the swigMethodTypes arrays.
    HCSSTREAMPINVOKE.HTK_LOD_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9);
  }

  /// <summary>
  /// Looks up the method by exact parameter types on the runtime type. The result is true only when
  /// the most-derived declaration is in a strict subclass. For example, a class Foo : HTK_LOD that
  /// overrides Execute gives DeclaringType Foo and true, while a plain HTK_LOD gives DeclaringType
  /// HTK_LOD and false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, System.Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(HTK_LOD));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Each callback wraps the raw toolkit pointer with ownership false, so disposing or finalizing
  /// the temporary wrapper never deletes the native toolkit. It then calls the virtual C# method
  /// and casts TK_Status to int for the native caller.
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

  private int SwigDirectorInterpret__SWIG_0(System.IntPtr tk, int key, int variant) {
    return (int)Interpret(new BStreamFileToolkit(tk, false), key, variant);
  }

  private int SwigDirectorInterpret__SWIG_1(System.IntPtr tk, int key) {
    return (int)Interpret(new BStreamFileToolkit(tk, false), key);
  }

  private int SwigDirectorInterpret_special(System.IntPtr tk, int key, string special) {
    return (int)Interpret_special(new BStreamFileToolkit(tk, false), key, special);
  }

  private void SwigDirectorReset() {
    Reset();
  }

  /// <summary>
  /// Both pointers are wrapped without ownership; the bool result is passed back unchanged.
  /// </summary>
  private bool SwigDirectorMatch_Instance(System.IntPtr tk, System.IntPtr instance) {
    return Match_Instance(new BStreamFileToolkit(tk, false), new Recorded_Instance(instance, false));
  }

  private int SwigDirectorClone(System.IntPtr tk, System.IntPtr handler) {
    return (int)Clone(new BStreamFileToolkit(tk, false), new SWIGTYPE_p_p_BBaseOpcodeHandler(handler, false));
  }

  private bool SwigDirectorNeedsContext(System.IntPtr tk) {
    return NeedsContext(new BStreamFileToolkit(tk, false));
  }

  /// <summary>
  /// Each array gives the exact parameter list used to find an override; index n matches
  /// swigDelegate n. The empty array selects the parameterless Reset.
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
  /// Callback signatures in native terms: object arguments arrive as IntPtr and status results
  /// leave as int.
  /// </summary>
  public delegate int SwigDelegateHTK_LOD_0(System.IntPtr tk);
  public delegate int SwigDelegateHTK_LOD_1(System.IntPtr tk);
  public delegate int SwigDelegateHTK_LOD_2(System.IntPtr tk);
  public delegate int SwigDelegateHTK_LOD_3(System.IntPtr tk, int key, int variant);
  public delegate int SwigDelegateHTK_LOD_4(System.IntPtr tk, int key);
  public delegate int SwigDelegateHTK_LOD_5(System.IntPtr tk, int key, string special);
  public delegate void SwigDelegateHTK_LOD_6();
  public delegate bool SwigDelegateHTK_LOD_7(System.IntPtr tk, System.IntPtr instance);
  public delegate int SwigDelegateHTK_LOD_8(System.IntPtr tk, System.IntPtr handler);
  public delegate bool SwigDelegateHTK_LOD_9(System.IntPtr tk);

  /// <summary>
  /// These fields keep each connected delegate alive for as long as this wrapper exists; a field
  /// left null means the method is not overridden.
  /// </summary>
  private SwigDelegateHTK_LOD_0 swigDelegate0;
  private SwigDelegateHTK_LOD_1 swigDelegate1;
  private SwigDelegateHTK_LOD_2 swigDelegate2;
  private SwigDelegateHTK_LOD_3 swigDelegate3;
  private SwigDelegateHTK_LOD_4 swigDelegate4;
  private SwigDelegateHTK_LOD_5 swigDelegate5;
  private SwigDelegateHTK_LOD_6 swigDelegate6;
  private SwigDelegateHTK_LOD_7 swigDelegate7;
  private SwigDelegateHTK_LOD_8 swigDelegate8;
  private SwigDelegateHTK_LOD_9 swigDelegate9;

}
