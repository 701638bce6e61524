/// <summary>
/// Wraps a native terminator opcode handler, built from an opcode character and, in one
/// constructor, a flag marking it as a file terminator. Read, Write and Execute call native code
/// through the stored pointer, choosing the virtual or explicit native entry by whether the runtime
/// type is exactly TK_Terminator. ReadAscii and WriteAscii call native code directly, without that
/// choice. Every call rethrows any exception left pending by native code. Both public constructors
/// create an owned native object and register callbacks for the virtual methods a subclass
/// overrides, which native code invokes through the private SwigDirector methods.
/// </summary>
public class TK_Terminator : BBaseOpcodeHandler {
  /// <summary>
  /// Pointer to the terminator part of the native object; the HandleRef keeps this wrapper alive
  /// for the length of each P/Invoke call that uses it.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Fields keep the registered delegates reachable for as long as native code may call them. A
  /// slot stays null when the subclass has no override.
  /// </summary>
  private SwigDelegateTK_Terminator_0 swigDelegate0;
  private SwigDelegateTK_Terminator_1 swigDelegate1;
  private SwigDelegateTK_Terminator_2 swigDelegate2;
  private SwigDelegateTK_Terminator_3 swigDelegate3;
  private SwigDelegateTK_Terminator_4 swigDelegate4;
  private SwigDelegateTK_Terminator_5 swigDelegate5;
  private SwigDelegateTK_Terminator_6 swigDelegate6;
  private SwigDelegateTK_Terminator_7 swigDelegate7;
  private SwigDelegateTK_Terminator_8 swigDelegate8;
  private SwigDelegateTK_Terminator_9 swigDelegate9;

  /// <summary>
  /// Used both by the public constructors and to wrap existing pointers; only the public
  /// constructors go on to register callbacks.
  /// </summary>
  public TK_Terminator(System.IntPtr cPtr, bool cMemoryOwn) : base(HCSSTREAMPINVOKE.TK_TerminatorUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null instead of throwing.
  /// </summary>
  public static System.Runtime.InteropServices.HandleRef getCPtr(TK_Terminator obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TK_Terminator() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // The ownership flag is cleared before the native delete, so repeated Dispose calls and the
      // finalizer never free the same object twice.
      if (swigCPtr.Handle != System.IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        HCSSTREAMPINVOKE.delete_TK_Terminator(swigCPtr);
      }
      // Cleared even when not owned, so this wrapper no longer refers to the native object
      // afterwards.
      swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owned native object; is_file_terminator goes to native code unchanged.
  /// </summary>
  public TK_Terminator(char opcode, bool is_file_terminator) : this(HCSSTREAMPINVOKE.new_TK_Terminator__SWIG_0(opcode, is_file_terminator), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Native overload taking only the opcode. Like the other public constructor, it sets swigCPtr
  /// through the chained constructor before SwigDirectorConnect uses it.
  /// </summary>
  public TK_Terminator(char opcode) : this(HCSSTREAMPINVOKE.new_TK_Terminator__SWIG_1(opcode), true) {
    SwigDirectorConnect();
  }

  public override TK_Status Read(BStreamFileToolkit tk) {
    // For a subclass, the explicit entry runs the native TK_Terminator Read itself, so base.Read
    // from an override does not dispatch back into that override.
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(TK_Terminator)) ? HCSSTREAMPINVOKE.TK_Terminator_Read(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.TK_Terminator_ReadSwigExplicitTK_Terminator(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public override TK_Status Write(BStreamFileToolkit tk) {
    // Same exact-type test as Read; a subclass that only overrides Write still gets the native
    // Read.
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(TK_Terminator)) ? HCSSTREAMPINVOKE.TK_Terminator_Write(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.TK_Terminator_WriteSwigExplicitTK_Terminator(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public override TK_Status Execute(BStreamFileToolkit tk) {
    TK_Status ret = (TK_Status)(((System.Object)(GetType()) == (System.Object)typeof(TK_Terminator)) ? HCSSTREAMPINVOKE.TK_Terminator_Execute(swigCPtr, BStreamFileToolkit.getCPtr(tk)) : HCSSTREAMPINVOKE.TK_Terminator_ExecuteSwigExplicitTK_Terminator(swigCPtr, BStreamFileToolkit.getCPtr(tk)));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public TK_Status ReadAscii(BStreamFileToolkit tk) {
    // Not virtual here and not among the callbacks, so it always calls the native ASCII reader and
    // subclasses cannot redirect it.
    TK_Status ret = (TK_Status)HCSSTREAMPINVOKE.TK_Terminator_ReadAscii(swigCPtr, BStreamFileToolkit.getCPtr(tk));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  public TK_Status WriteAscii(BStreamFileToolkit tk) {
    TK_Status ret = (TK_Status)HCSSTREAMPINVOKE.TK_Terminator_WriteAscii(swigCPtr, BStreamFileToolkit.getCPtr(tk));
    if (HCSSTREAMPINVOKE.SWIGPendingException.Pending) {
      throw HCSSTREAMPINVOKE.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  /// <summary>
  /// Each virtual method is tested with its exact parameter list, then all ten delegates, null or
  /// not, go to native code in one registration call.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("Read", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateTK_Terminator_0(SwigDirectorRead);
    if (SwigDerivedClassHasMethod("Write", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateTK_Terminator_1(SwigDirectorWrite);
    if (SwigDerivedClassHasMethod("Execute", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateTK_Terminator_2(SwigDirectorExecute);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateTK_Terminator_3(SwigDirectorInterpret__SWIG_0);
    if (SwigDerivedClassHasMethod("Interpret", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateTK_Terminator_4(SwigDirectorInterpret__SWIG_1);
    if (SwigDerivedClassHasMethod("Interpret_special", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateTK_Terminator_5(SwigDirectorInterpret_special);
    if (SwigDerivedClassHasMethod("Reset", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateTK_Terminator_6(SwigDirectorReset);
    if (SwigDerivedClassHasMethod("Match_Instance", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateTK_Terminator_7(SwigDirectorMatch_Instance);
    if (SwigDerivedClassHasMethod("Clone", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateTK_Terminator_8(SwigDirectorClone);
    if (SwigDerivedClassHasMethod("NeedsContext", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateTK_Terminator_9(SwigDirectorNeedsContext);
    HCSSTREAMPINVOKE.TK_Terminator_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9);
  }

  private bool SwigDerivedClassHasMethod(string methodName, System.Type[] methodTypes) {
    // Searches public and non-public instance methods with exact parameter types, so a protected
    // override counts and the two Interpret overloads are matched separately.
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Example: for class EndMark : TK_Terminator overriding Write, the Write found is declared by
    // EndMark, a strict subclass, so the result is true; for TK_Terminator itself the declaring
    // type is not a subclass of itself, giving false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(TK_Terminator));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Called from native code: the toolkit pointer is wrapped without ownership, so the temporary
  /// wrapper cannot delete it, and the virtual Read reaches the subclass override.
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
  /// Both the toolkit and the recorded instance are wrapped without ownership, and the override's
  /// bool goes back unchanged.
  /// </summary>
  private bool SwigDirectorMatch_Instance(System.IntPtr tk, System.IntPtr instance) {
    return Match_Instance(new BStreamFileToolkit(tk, false), new Recorded_Instance(instance, false));
  }

  /// <summary>
  /// The handler pointer is wrapped without ownership, and the override's TK_Status is returned as
  /// an int.
  /// </summary>
  private int SwigDirectorClone(System.IntPtr tk, System.IntPtr handler) {
    return (int)Clone(new BStreamFileToolkit(tk, false), new SWIGTYPE_p_p_BBaseOpcodeHandler(handler, false));
  }

  private bool SwigDirectorNeedsContext(System.IntPtr tk) {
    return NeedsContext(new BStreamFileToolkit(tk, false));
  }

  private static System.Type[] swigMethodTypes0 = new System.Type[] { typeof(BStreamFileToolkit) };
  private static System.Type[] swigMethodTypes1 = new System.Type[] { typeof(BStreamFileToolkit) };
  private static System.Type[] swigMethodTypes2 = new System.Type[] { typeof(BStreamFileToolkit) };
  private static System.Type[] swigMethodTypes3 = new System.Type[] { typeof(BStreamFileToolkit), typeof(int), typeof(int) };
  private static System.Type[] swigMethodTypes4 = new System.Type[] { typeof(BStreamFileToolkit), typeof(int) };
  private static System.Type[] swigMethodTypes5 = new System.Type[] { typeof(BStreamFileToolkit), typeof(int), typeof(string) };
  /// <summary>
  /// An empty array matches only the parameterless Reset.
  /// </summary>
  private static System.Type[] swigMethodTypes6 = new System.Type[] {  };
  private static System.Type[] swigMethodTypes7 = new System.Type[] { typeof(BStreamFileToolkit), typeof(Recorded_Instance) };
  private static System.Type[] swigMethodTypes8 = new System.Type[] { typeof(BStreamFileToolkit), typeof(SWIGTYPE_p_p_BBaseOpcodeHandler) };
  private static System.Type[] swigMethodTypes9 = new System.Type[] { typeof(BStreamFileToolkit) };
  /// <summary>
  /// Callback shapes seen by native code: wrapped objects travel as IntPtr and TK_Status as int, as
  /// the SwigDirector methods produce them.
  /// </summary>
  public delegate int SwigDelegateTK_Terminator_0(System.IntPtr tk);
  public delegate int SwigDelegateTK_Terminator_1(System.IntPtr tk);
  public delegate int SwigDelegateTK_Terminator_2(System.IntPtr tk);
  public delegate int SwigDelegateTK_Terminator_3(System.IntPtr tk, int key, int variant);
  public delegate int SwigDelegateTK_Terminator_4(System.IntPtr tk, int key);
  public delegate int SwigDelegateTK_Terminator_5(System.IntPtr tk, int key, string special);
  public delegate void SwigDelegateTK_Terminator_6();
  public delegate bool SwigDelegateTK_Terminator_7(System.IntPtr tk, System.IntPtr instance);
  public delegate int SwigDelegateTK_Terminator_8(System.IntPtr tk, System.IntPtr handler);
  public delegate bool SwigDelegateTK_Terminator_9(System.IntPtr tk);
}
