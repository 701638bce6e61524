/// <summary>
/// Wraps a native window opcode handler so managed code can call it and, by subclassing, replace
/// its virtual behaviour. Managed calls to the overridden operations go through P/Invoke on the
/// stored native pointer. Each picks the native entry by whether the runtime type is exactly this
/// class, then rethrows any exception the native layer left pending. In the other direction, the
/// parameterless constructor creates an owned native object and registers delegates for the virtual
/// methods a subclass overrides, so native code can call back into those overrides through the
/// SwigDirector methods. Dispose and the finalizer free the native object once, and only when this
/// wrapper owns it.
/// </summary>
public class HTK_Window : TK_Window {
  /// <summary>
  /// Native pointer for the window part of the object, held in a HandleRef with this wrapper so the
  /// wrapper stays reachable while a P/Invoke call is using it.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Callback delegates passed to native code; storing them in fields keeps them from being
  /// collected while native code holds their function pointers. Each stays null unless the subclass
  /// overrides the matching method.
  /// </summary>
  private SwigDelegateHTK_Window_0 swigDelegate0;
  private SwigDelegateHTK_Window_1 swigDelegate1;
  private SwigDelegateHTK_Window_2 swigDelegate2;
  private SwigDelegateHTK_Window_3 swigDelegate3;
  private SwigDelegateHTK_Window_4 swigDelegate4;
  private SwigDelegateHTK_Window_5 swigDelegate5;
  private SwigDelegateHTK_Window_6 swigDelegate6;
  private SwigDelegateHTK_Window_7 swigDelegate7;
  private SwigDelegateHTK_Window_8 swigDelegate8;
  private SwigDelegateHTK_Window_9 swigDelegate9;

  /// <summary>
  /// The base gets the pointer converted by HTK_WindowUpcast, while this class keeps the original.
  /// This constructor registers no callbacks, so a wrapper around an existing native object never
  /// routes into managed overrides.
  /// </summary>
  public HTK_Window(System.IntPtr cPtr, bool cMemoryOwn) : base(HCSSTREAMPINVOKE.HTK_WindowUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls can receive a missing object.
  /// </summary>
  public static System.Runtime.InteropServices.HandleRef getCPtr(HTK_Window obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~HTK_Window() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Deletes only a live, owned object; the inherited ownership flag is cleared first, so a
      // second Dispose, or the finalizer after an explicit Dispose, frees nothing more.
      if (swigCPtr.Handle != System.IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        HCSSTREAMPINVOKE.delete_HTK_Window(swigCPtr);
      }
      swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override TK_Status Execute(BStreamFileToolkit tk) {
    // An exact HTK_Window uses the virtual native entry. A subclass reaches this method either
    // because it did not override Execute or through base.Execute; either way the explicit entry
    // runs the native HTK_Window code directly, whereas virtual dispatch could route back into the
    // managed override and recurse.
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(HTK_Window)) ? HCSSTREAMPINVOKE.HTK_Window_Execute(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.HTK_Window_ExecuteSwigExplicitHTK_Window(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
    // An exception raised during the native call, including one thrown by a managed callback
    // inside it, is held by the interop layer and rethrown here.
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public override TK_Status Interpret(BStreamFileToolkit tk, int key, int variant) {
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(HTK_Window)) ? HCSSTREAMPINVOKE.HTK_Window_Interpret__SWIG_0(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, variant) : HCSSTREAMPINVOKE.HTK_Window_InterpretSwigExplicitHTK_Window__SWIG_0(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, variant));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public override TK_Status Interpret(BStreamFileToolkit tk, int key) {
    // Separate native entry from the three-argument overload; a subclass must override this exact
    // signature for swigMethodTypes4 to detect it.
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(HTK_Window)) ? HCSSTREAMPINVOKE.HTK_Window_Interpret__SWIG_1(swigCPtr, BStreamFileToolkit.getCPtr(tk), key) : HCSSTREAMPINVOKE.HTK_Window_InterpretSwigExplicitHTK_Window__SWIG_1(swigCPtr, BStreamFileToolkit.getCPtr(tk), key));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public override TK_Status Interpret_special(BStreamFileToolkit tk, int key, string special) {
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(HTK_Window)) ? HCSSTREAMPINVOKE.HTK_Window_Interpret_special(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, special) : HCSSTREAMPINVOKE.HTK_Window_Interpret_specialSwigExplicitHTK_Window(swigCPtr, BStreamFileToolkit.getCPtr(tk), key, special));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public override TK_Status Clone(BStreamFileToolkit tk, SWIGTYPE_p_p_BBaseOpcodeHandler handler) {
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(HTK_Window)) ? HCSSTREAMPINVOKE.HTK_Window_Clone(swigCPtr, BStreamFileToolkit.getCPtr(tk), SWIGTYPE_p_p_BBaseOpcodeHandler.getCPtr(handler)) : HCSSTREAMPINVOKE.HTK_Window_CloneSwigExplicitHTK_Window(swigCPtr, BStreamFileToolkit.getCPtr(tk), SWIGTYPE_p_p_BBaseOpcodeHandler.getCPtr(handler)));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public HTK_Window() : this(HCSSTREAMPINVOKE.new_HTK_Window(), true) {
    // Must follow the chained constructor, which sets swigCPtr; registration passes that pointer
    // to native code.
    SwigDirectorConnect();
  }

  /// <summary>
  /// All ten slots are registered in a single call, with null for every method the runtime type
  /// does not override.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("Read", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateHTK_Window_0(SwigDirectorRead);
    if (SwigDerivedClassHasMethod("Write", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateHTK_Window_1(SwigDirectorWrite);
    if (SwigDerivedClassHasMethod("Execute", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateHTK_Window_2(SwigDirectorExecute);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateHTK_Window_3(SwigDirectorInterpret__SWIG_0);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateHTK_Window_4(SwigDirectorInterpret__SWIG_1);
    if (SwigDerivedClassHasMethod("Interpret_special", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateHTK_Window_5(SwigDirectorInterpret_special);
    if (SwigDerivedClassHasMethod("Reset", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateHTK_Window_6(SwigDirectorReset);
    if (SwigDerivedClassHasMethod("Match_Instance", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateHTK_Window_7(SwigDirectorMatch_Instance);
    if (SwigDerivedClassHasMethod("Clone", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateHTK_Window_8(SwigDirectorClone);
    if (SwigDerivedClassHasMethod("NeedsContext", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateHTK_Window_9(SwigDirectorNeedsContext);
    HCSSTREAMPINVOKE.HTK_Window_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9);
  }

  private bool SwigDerivedClassHasMethod(string methodName, System.Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // IsSubclassOf is strict. For example, if class MyWin : HTK_Window overrides Execute, the
    // declaring type is MyWin and the result is true; for plain HTK_Window, or a subclass leaving
    // Execute alone, the declaration found belongs to HTK_Window or an ancestor, giving false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(HTK_Window));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Native callbacks arrive with raw pointers. Each is wrapped with ownership false, so finalizing
  /// the temporary wrapper never deletes the caller's object. The virtual call then reaches the
  /// managed override, and its status returns as an int.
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
  /// Exact parameter lists that SwigDirectorConnect uses to pick each virtual method; entry n goes
  /// with delegate n, which keeps the two Interpret overloads apart.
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
  /// Native-facing signatures: managed objects become IntPtr and TK_Status becomes int.
  /// </summary>
  public delegate int SwigDelegateHTK_Window_0(System.IntPtr tk);
  public delegate int SwigDelegateHTK_Window_1(System.IntPtr tk);
  public delegate int SwigDelegateHTK_Window_2(System.IntPtr tk);
  public delegate int SwigDelegateHTK_Window_3(System.IntPtr tk, int key, int variant);
  public delegate int SwigDelegateHTK_Window_4(System.IntPtr tk, int key);
  public delegate int SwigDelegateHTK_Window_5(System.IntPtr tk, int key, string special);
  public delegate void SwigDelegateHTK_Window_6();
  public delegate bool SwigDelegateHTK_Window_7(System.IntPtr tk, System.IntPtr instance);
  public delegate int SwigDelegateHTK_Window_8(System.IntPtr tk, System.IntPtr handler);
  public delegate bool SwigDelegateHTK_Window_9(System.IntPtr tk);
}
