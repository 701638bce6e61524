/*
 * Wraps a native selection-set object in a managed class: nearly every member forwards to an
 * HCSMVOPINVOKE entry point, passing the stored native pointer first, and wraps any native pointer
 * that comes back. Objects built through the view constructors own their native object and free it
 * in Dispose. Objects built from a raw pointer own it only when told to. Overridable methods pick
 * a plain or an explicit native entry by comparing the runtime type with HSelectionSet.
 * SwigDirectorConnect uses reflection over the swigMethodTypes arrays to find which virtual
 * methods a subclass overrides, then hands the native side one delegate slot per method, filled
 * only for overridden ones, so native calls can reach managed overrides.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Disposable wrapper whose state lives almost entirely on the native side. The managed object
/// holds only the native pointer, an ownership flag and the callback delegates, so every property
/// read and method call is a round trip through HCSMVOPINVOKE.
/// </summary>
public class HSelectionSet : IDisposable {
  /// <summary>
  /// Native pointer, paired with this wrapper in a HandleRef so the wrapper cannot be collected
  /// while a native call using the pointer is still running. Dispose resets it to IntPtr.Zero, and
  /// after that every member passes a zero pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object. Dispose clears it before
  /// calling delete, so the native object is deleted at most once even if Dispose runs again from
  /// the finalizer.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Slots 0 to 81, one per overridable native method, in the same order as the swigMethodTypes
  /// arrays and the delegate types below. A slot stays null unless a subclass overrides the
  /// matching method. Keeping the delegates in fields keeps them reachable for as long as this
  /// object lives, which native code relies on once it holds them as function pointers.
  /// </summary>
  private SwigDelegateHSelectionSet_0 swigDelegate0;
  private SwigDelegateHSelectionSet_1 swigDelegate1;
  private SwigDelegateHSelectionSet_2 swigDelegate2;
  private SwigDelegateHSelectionSet_3 swigDelegate3;
  private SwigDelegateHSelectionSet_4 swigDelegate4;
  private SwigDelegateHSelectionSet_5 swigDelegate5;
  private SwigDelegateHSelectionSet_6 swigDelegate6;
  private SwigDelegateHSelectionSet_7 swigDelegate7;
  private SwigDelegateHSelectionSet_8 swigDelegate8;
  private SwigDelegateHSelectionSet_9 swigDelegate9;
  private SwigDelegateHSelectionSet_10 swigDelegate10;
  private SwigDelegateHSelectionSet_11 swigDelegate11;
  private SwigDelegateHSelectionSet_12 swigDelegate12;
  private SwigDelegateHSelectionSet_13 swigDelegate13;
  private SwigDelegateHSelectionSet_14 swigDelegate14;
  private SwigDelegateHSelectionSet_15 swigDelegate15;
  private SwigDelegateHSelectionSet_16 swigDelegate16;
  private SwigDelegateHSelectionSet_17 swigDelegate17;
  private SwigDelegateHSelectionSet_18 swigDelegate18;
  private SwigDelegateHSelectionSet_19 swigDelegate19;
  private SwigDelegateHSelectionSet_20 swigDelegate20;
  private SwigDelegateHSelectionSet_21 swigDelegate21;
  private SwigDelegateHSelectionSet_22 swigDelegate22;
  private SwigDelegateHSelectionSet_23 swigDelegate23;
  private SwigDelegateHSelectionSet_24 swigDelegate24;
  private SwigDelegateHSelectionSet_25 swigDelegate25;
  private SwigDelegateHSelectionSet_26 swigDelegate26;
  private SwigDelegateHSelectionSet_27 swigDelegate27;
  private SwigDelegateHSelectionSet_28 swigDelegate28;
  private SwigDelegateHSelectionSet_29 swigDelegate29;
  private SwigDelegateHSelectionSet_30 swigDelegate30;
  private SwigDelegateHSelectionSet_31 swigDelegate31;
  private SwigDelegateHSelectionSet_32 swigDelegate32;
  private SwigDelegateHSelectionSet_33 swigDelegate33;
  private SwigDelegateHSelectionSet_34 swigDelegate34;
  private SwigDelegateHSelectionSet_35 swigDelegate35;
  private SwigDelegateHSelectionSet_36 swigDelegate36;
  private SwigDelegateHSelectionSet_37 swigDelegate37;
  private SwigDelegateHSelectionSet_38 swigDelegate38;
  private SwigDelegateHSelectionSet_39 swigDelegate39;
  private SwigDelegateHSelectionSet_40 swigDelegate40;
  private SwigDelegateHSelectionSet_41 swigDelegate41;
  private SwigDelegateHSelectionSet_42 swigDelegate42;
  private SwigDelegateHSelectionSet_43 swigDelegate43;
  private SwigDelegateHSelectionSet_44 swigDelegate44;
  private SwigDelegateHSelectionSet_45 swigDelegate45;
  private SwigDelegateHSelectionSet_46 swigDelegate46;
  private SwigDelegateHSelectionSet_47 swigDelegate47;
  private SwigDelegateHSelectionSet_48 swigDelegate48;
  private SwigDelegateHSelectionSet_49 swigDelegate49;
  private SwigDelegateHSelectionSet_50 swigDelegate50;
  private SwigDelegateHSelectionSet_51 swigDelegate51;
  private SwigDelegateHSelectionSet_52 swigDelegate52;
  private SwigDelegateHSelectionSet_53 swigDelegate53;
  private SwigDelegateHSelectionSet_54 swigDelegate54;
  private SwigDelegateHSelectionSet_55 swigDelegate55;
  private SwigDelegateHSelectionSet_56 swigDelegate56;
  private SwigDelegateHSelectionSet_57 swigDelegate57;
  private SwigDelegateHSelectionSet_58 swigDelegate58;
  private SwigDelegateHSelectionSet_59 swigDelegate59;
  private SwigDelegateHSelectionSet_60 swigDelegate60;
  private SwigDelegateHSelectionSet_61 swigDelegate61;
  private SwigDelegateHSelectionSet_62 swigDelegate62;
  private SwigDelegateHSelectionSet_63 swigDelegate63;
  private SwigDelegateHSelectionSet_64 swigDelegate64;
  private SwigDelegateHSelectionSet_65 swigDelegate65;
  private SwigDelegateHSelectionSet_66 swigDelegate66;
  private SwigDelegateHSelectionSet_67 swigDelegate67;
  private SwigDelegateHSelectionSet_68 swigDelegate68;
  private SwigDelegateHSelectionSet_69 swigDelegate69;
  private SwigDelegateHSelectionSet_70 swigDelegate70;
  private SwigDelegateHSelectionSet_71 swigDelegate71;
  private SwigDelegateHSelectionSet_72 swigDelegate72;
  private SwigDelegateHSelectionSet_73 swigDelegate73;
  private SwigDelegateHSelectionSet_74 swigDelegate74;
  private SwigDelegateHSelectionSet_75 swigDelegate75;
  private SwigDelegateHSelectionSet_76 swigDelegate76;
  private SwigDelegateHSelectionSet_77 swigDelegate77;
  private SwigDelegateHSelectionSet_78 swigDelegate78;
  private SwigDelegateHSelectionSet_79 swigDelegate79;
  private SwigDelegateHSelectionSet_80 swigDelegate80;
  private SwigDelegateHSelectionSet_81 swigDelegate81;

  
  /// <summary>
  /// Wraps an existing native pointer without creating anything and without connecting director
  /// callbacks. Pass cMemoryOwn as true only if this wrapper should delete the object on Dispose;
  /// wrappers returned by getters in this class pass false.
  /// </summary>
  public HSelectionSet(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    
  }
  
  /// <summary>
  /// Lets other wrappers and HCSMVOPINVOKE calls take a possibly null HSelectionSet. A null object
  /// becomes a HandleRef holding IntPtr.Zero, which is what the native side receives in place of a
  /// missing selection set.
  /// </summary>
  public static HandleRef getCPtr(HSelectionSet obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  /// <summary>
  /// Changes ownership after construction. Setting true on a wrapper that was created non-owning
  /// makes its Dispose delete the native object, so at most one wrapper for a given pointer should
  /// hold ownership.
  /// </summary>
  public void owns_memory(bool ownMemory) { swigCMemOwn = ownMemory; }
  
  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. An owned
  /// native object is then deleted on the finalizer thread.
  /// </summary>
  ~HSelectionSet() {
    Dispose();
  }
  
  /// <summary>
  /// Safe to call more than once: after the first call the handle is zero and the delete branch is
  /// skipped. The lock serialises a user call and a finalizer call on the same object. A non-owning
  /// wrapper also gets its handle cleared, but the native object is left alone.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      // Example: a wrapper from GetView has swigCMemOwn false, so only the handle is cleared. A
      // wrapper from a view constructor has it true, so the flag is cleared first and then the
      // native delete runs once.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        HCSMVOPINVOKE.delete_HSelectionSet(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // Called on every Dispose path, so an explicitly disposed object never reaches the
      // finalizer, and a finalizer-driven call does no harm.
      GC.SuppressFinalize(this);
    }
  }
  
  /// <summary>
  /// Protected view to native member fields, for subclasses only. The setter stores the view's
  /// pointer, and a null view stores a zero pointer via getCPtr.
  /// </summary>
  protected HBaseView m_pView {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_pView_set(swigCPtr, HBaseView.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_pView_get(swigCPtr);
      // Each read builds a new non-owning wrapper, so two reads return distinct objects over the
      // same pointer, and disposing one never deletes the view. A zero pointer becomes null.
      HBaseView ret = (cPtr == IntPtr.Zero) ? null : new HBaseView(cPtr, false);
      return ret;
    } 
  }
  
  /// <summary>
  /// Exposes the native list field as an opaque pointer wrapper with no members of its own here. It
  /// can only be passed back to native code or stored again through the setter.
  /// </summary>
  protected SWIGTYPE_p_HSelList m_pSelItemsList {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_pSelItemsList_set(swigCPtr, SWIGTYPE_p_HSelList.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_pSelItemsList_get(swigCPtr);
      SWIGTYPE_p_HSelList ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_HSelList(cPtr, false);
      return ret;
    } 
  }
  
  /// <summary>
  /// Same opaque pattern as m_pSelItemsList. The value is only meaningful to native code, and
  /// reading yields a fresh non-owning wrapper or null.
  /// </summary>
  protected SWIGTYPE_p_vhash_s m_pHighlightSegsHash {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_pHighlightSegsHash_set(swigCPtr, SWIGTYPE_p_vhash_s.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_pHighlightSegsHash_get(swigCPtr);
      SWIGTYPE_p_vhash_s ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_vhash_s(cPtr, false);
      return ret;
    } 
  }
  
  /// <summary>
  /// Plain int field read and written straight through to native memory, with no range or validity
  /// check on the managed side.
  /// </summary>
  protected int m_SelectionSegment {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_SelectionSegment_set(swigCPtr, value);
    } 
    get {
      int ret = HCSMVOPINVOKE.HSelectionSet_m_SelectionSegment_get(swigCPtr);
      return ret;
    } 
  }
  
  protected int m_TransparencyStyle {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_TransparencyStyle_set(swigCPtr, value);
    } 
    get {
      int ret = HCSMVOPINVOKE.HSelectionSet_m_TransparencyStyle_get(swigCPtr);
      return ret;
    } 
  }
  
  /// <summary>
  /// The five HPixelRGBA fields share one pattern: the setter hands over the colour wrapper's
  /// pointer, and the getter wraps whatever pointer the native field yields as a non-owning
  /// HPixelRGBA, or returns null for zero.
  /// </summary>
  protected HPixelRGBA m_selectedFaceColor {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_selectedFaceColor_set(swigCPtr, HPixelRGBA.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_selectedFaceColor_get(swigCPtr);
      HPixelRGBA ret = (cPtr == IntPtr.Zero) ? null : new HPixelRGBA(cPtr, false);
      return ret;
    } 
  }
  
  protected HPixelRGBA m_selectedEdgeColor {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_selectedEdgeColor_set(swigCPtr, HPixelRGBA.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_selectedEdgeColor_get(swigCPtr);
      HPixelRGBA ret = (cPtr == IntPtr.Zero) ? null : new HPixelRGBA(cPtr, false);
      return ret;
    } 
  }
  
  protected HPixelRGBA m_selectedCutEdgeColor {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_selectedCutEdgeColor_set(swigCPtr, HPixelRGBA.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_selectedCutEdgeColor_get(swigCPtr);
      HPixelRGBA ret = (cPtr == IntPtr.Zero) ? null : new HPixelRGBA(cPtr, false);
      return ret;
    } 
  }
  
  protected HPixelRGBA m_selectedCutFaceColor {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_selectedCutFaceColor_set(swigCPtr, HPixelRGBA.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_selectedCutFaceColor_get(swigCPtr);
      HPixelRGBA ret = (cPtr == IntPtr.Zero) ? null : new HPixelRGBA(cPtr, false);
      return ret;
    } 
  }
  
  protected HPixelRGBA m_selectedMarkerColor {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_selectedMarkerColor_set(swigCPtr, HPixelRGBA.getCPtr(value));
    } 
    get {
      IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_m_selectedMarkerColor_get(swigCPtr);
      HPixelRGBA ret = (cPtr == IntPtr.Zero) ? null : new HPixelRGBA(cPtr, false);
      return ret;
    } 
  }
  
  /// <summary>
  /// Float fields cross the boundary unchanged. No clamping or validation is done in managed code,
  /// so any value including NaN or negatives reaches native code as given.
  /// </summary>
  protected float m_fselectedEdgeWeight {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_fselectedEdgeWeight_set(swigCPtr, value);
    } 
    get {
      float ret = HCSMVOPINVOKE.HSelectionSet_m_fselectedEdgeWeight_get(swigCPtr);
      return ret;
    } 
  }
  
  protected float m_fselectedMarkerSize {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_fselectedMarkerSize_set(swigCPtr, value);
    } 
    get {
      float ret = HCSMVOPINVOKE.HSelectionSet_m_fselectedMarkerSize_get(swigCPtr);
      return ret;
    } 
  }
  
  /// <summary>
  /// The bool fields forward directly. Marshalling of bool to the native type is decided by the
  /// HCSMVOPINVOKE declarations, not here.
  /// </summary>
  protected bool m_bForceGrayScale {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_bForceGrayScale_set(swigCPtr, value);
    } 
    get {
      bool ret = HCSMVOPINVOKE.HSelectionSet_m_bForceGrayScale_get(swigCPtr);
      return ret;
    } 
  }
  
  protected bool m_bAllowDisplacement {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_bAllowDisplacement_set(swigCPtr, value);
    } 
    get {
      bool ret = HCSMVOPINVOKE.HSelectionSet_m_bAllowDisplacement_get(swigCPtr);
      return ret;
    } 
  }
  
  protected bool m_bHighlightRegionEdges {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_bHighlightRegionEdges_set(swigCPtr, value);
    } 
    get {
      bool ret = HCSMVOPINVOKE.HSelectionSet_m_bHighlightRegionEdges_get(swigCPtr);
      return ret;
    } 
  }
  
  protected bool m_bHighlightRegionEdgesAutoVisibility {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_bHighlightRegionEdgesAutoVisibility_set(swigCPtr, value);
    } 
    get {
      bool ret = HCSMVOPINVOKE.HSelectionSet_m_bHighlightRegionEdgesAutoVisibility_get(swigCPtr);
      return ret;
    } 
  }
  
  /// <summary>
  /// The enum crosses as its int value. The getter casts back without checking, so a native value
  /// with no matching member still yields an HSelectionHighlightMode holding that number.
  /// </summary>
  protected HSelectionHighlightMode m_HighlightMode {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_HighlightMode_set(swigCPtr, (int)value);
    } 
    get {
      HSelectionHighlightMode ret = (HSelectionHighlightMode)HCSMVOPINVOKE.HSelectionSet_m_HighlightMode_get(swigCPtr);
      return ret;
    } 
  }
  
  protected float m_fTransmission {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_fTransmission_set(swigCPtr, value);
    } 
    get {
      float ret = HCSMVOPINVOKE.HSelectionSet_m_fTransmission_get(swigCPtr);
      return ret;
    } 
  }
  
  protected bool m_bSortSelectionList {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_bSortSelectionList_set(swigCPtr, value);
    } 
    get {
      bool ret = HCSMVOPINVOKE.HSelectionSet_m_bSortSelectionList_get(swigCPtr);
      return ret;
    } 
  }
  
  protected bool m_bNotify {
    set {
      HCSMVOPINVOKE.HSelectionSet_m_bNotify_set(swigCPtr, value);
    } 
    get {
      bool ret = HCSMVOPINVOKE.HSelectionSet_m_bNotify_get(swigCPtr);
      return ret;
    } 
  }
  
  /// <summary>
  /// Dispatch rule shared by every overridable member. When the runtime type is exactly
  /// HSelectionSet the plain entry is used and native virtual dispatch applies. For a subclass, the
  /// explicit entry runs the native HSelectionSet implementation directly. A subclass override that
  /// calls base then ends in native code instead of being routed back through its own director
  /// delegate, which would recurse without end.
  /// </summary>
  protected virtual void UpdateTransparency(bool force_flush) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_UpdateTransparency__SWIG_0(swigCPtr, force_flush);
     else
       HCSMVOPINVOKE.HSelectionSet_UpdateTransparencySwigExplicitHSelectionSet__SWIG_0(swigCPtr, force_flush);
  }
  
  /// <summary>
  /// Overload without force_flush. It has its own native entry and its own director slot, number 1,
  /// so a subclass must override each overload separately for native calls to reach it.
  /// </summary>
  protected virtual void UpdateTransparency() {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_UpdateTransparency__SWIG_1(swigCPtr);
     else
       HCSMVOPINVOKE.HSelectionSet_UpdateTransparencySwigExplicitHSelectionSet__SWIG_1(swigCPtr);
  }
  
  /// <summary>
  /// Order matters: the native object is created first, the pointer is stored with ownership true
  /// by the chained constructor, and only then does SwigDirectorConnect run, because it needs
  /// swigCPtr to register the callbacks with the native object.
  /// </summary>
  public HSelectionSet(HBaseView view, bool bReferenceSelection) : this(HCSMVOPINVOKE.new_HSelectionSet__SWIG_0(HBaseView.getCPtr(view), bReferenceSelection), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Same sequence as the two-argument constructor but through a different native constructor entry
  /// that takes only the view. Whatever default the native side uses for the reference-selection
  /// flag applies.
  /// </summary>
  public HSelectionSet(HBaseView view) : this(HCSMVOPINVOKE.new_HSelectionSet__SWIG_1(HBaseView.getCPtr(view)), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Overridable like the rest. A subclass override is reached from native code through slot 2, and
  /// a base call from that override takes the explicit native entry.
  /// </summary>
  public virtual void Init() {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Init(swigCPtr);
     else
       HCSMVOPINVOKE.HSelectionSet_InitSwigExplicitHSelectionSet(swigCPtr);
  }

  /// <summary>
  /// include_keys is passed with num_include_keys as its declared length. On the callback path the
  /// marshaller uses that count to size the array, for example num_include_keys 2 gives a
  /// two-element include_keys.
  /// </summary>
  public virtual void Select(int key, int num_include_keys, int[] include_keys, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Select__SWIG_0(swigCPtr, key, num_include_keys, include_keys, emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_0(swigCPtr, key, num_include_keys, include_keys, emit_message);
  }

  /// <summary>
  /// Same as the previous overload minus emit_message. The native side chooses the default for the
  /// omitted flag through its own entry.
  /// </summary>
  public virtual void Select(int key, int num_include_keys, int[] include_keys) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Select__SWIG_1(swigCPtr, key, num_include_keys, include_keys);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_1(swigCPtr, key, num_include_keys, include_keys);
  }

  /// <summary>
  /// Passes the item's native pointer. A null item reaches native code as a zero pointer, and the
  /// item wrapper's own ownership is not changed by this call.
  /// </summary>
  public virtual void Select(HSelectionItem new_sel, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Select__SWIG_2(swigCPtr, HSelectionItem.getCPtr(new_sel), emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_2(swigCPtr, HSelectionItem.getCPtr(new_sel), emit_message);
  }

  public virtual void Select(HSelectionItem new_sel) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Select__SWIG_3(swigCPtr, HSelectionItem.getCPtr(new_sel));
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_3(swigCPtr, HSelectionItem.getCPtr(new_sel));
  }

  /// <summary>
  /// Region overload taking a shell wrapper. Unlike the plain Select overloads, it checks for an
  /// exception recorded by native code during the call.
  /// </summary>
  public virtual void SelectRegion(HShellObject oShell, int num_include_keys, int[] include_keys, int region, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SelectRegion(swigCPtr, HShellObject.getCPtr(oShell), num_include_keys, include_keys, region, emit_message);
    else
       HCSMVOPINVOKE.HSelectionSet_SelectRegionSwigExplicitHSelectionSet(swigCPtr, HShellObject.getCPtr(oShell), num_include_keys, include_keys, region, emit_message);
    // If the native wrapper recorded a managed exception during the call, it is rethrown here on
    // the calling thread after native code has returned, instead of crossing the native frames.
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Most complete subentity overload: faces, vertex1 and vertex2 are parallel arrays described by
  /// count. Each shorter overload drops trailing arrays, and each has its own native entry and
  /// director slot.
  /// </summary>
  public virtual void SelectSubentity(int key, int num_include_keys, int[] include_keys, int count, int[] faces, int[] vertex1, int[] vertex2, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SelectSubentity__SWIG_0(swigCPtr, key, num_include_keys, include_keys, count, faces, vertex1, vertex2, emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_0(swigCPtr, key, num_include_keys, include_keys, count, faces, vertex1, vertex2, emit_message);
  }

  public virtual void SelectSubentity(int key, int num_include_keys, int[] include_keys, int count, int[] faces, int[] vertex1, int[] vertex2) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SelectSubentity__SWIG_1(swigCPtr, key, num_include_keys, include_keys, count, faces, vertex1, vertex2);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_1(swigCPtr, key, num_include_keys, include_keys, count, faces, vertex1, vertex2);
  }

  /// <summary>
  /// Drops vertex2. On the callback path faces and vertex1 are both sized from count.
  /// </summary>
  public virtual void SelectSubentity(int key, int num_include_keys, int[] include_keys, int count, int[] faces, int[] vertex1) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SelectSubentity__SWIG_2(swigCPtr, key, num_include_keys, include_keys, count, faces, vertex1);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_2(swigCPtr, key, num_include_keys, include_keys, count, faces, vertex1);
  }

  /// <summary>
  /// Faces only. With count 3, for example, the callback path marshals three faces entries.
  /// </summary>
  public virtual void SelectSubentity(int key, int num_include_keys, int[] include_keys, int count, int[] faces) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SelectSubentity__SWIG_3(swigCPtr, key, num_include_keys, include_keys, count, faces);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_3(swigCPtr, key, num_include_keys, include_keys, count, faces);
  }

  /// <summary>
  /// Count with no arrays. The native side receives only the count for this overload.
  /// </summary>
  public virtual void SelectSubentity(int key, int num_include_keys, int[] include_keys, int count) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SelectSubentity__SWIG_4(swigCPtr, key, num_include_keys, include_keys, count);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_4(swigCPtr, key, num_include_keys, include_keys, count);
  }

  /// <summary>
  /// Path-based overload: the segment path travels as a marshalled string alongside key,
  /// include_key and includer_key, none of which are checked here.
  /// </summary>
  public virtual void Select(int key, string segpath, int include_key, int includer_key, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Select__SWIG_4(swigCPtr, key, segpath, include_key, includer_key, emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_4(swigCPtr, key, segpath, include_key, includer_key, emit_message);
  }

  /// <summary>
  /// Four-argument form of the path-based Select. It differs from the previous overload only by the
  /// missing emit_message flag.
  /// </summary>
  public virtual void Select(int key, string segpath, int include_key, int includer_key) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Select__SWIG_5(swigCPtr, key, segpath, include_key, includer_key);
     else
       HCSMVOPINVOKE.HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_5(swigCPtr, key, segpath, include_key, includer_key);
  }

  /// <summary>
  /// Removes by key. The single-argument overload below leaves the emit_message choice to the
  /// native default.
  /// </summary>
  public virtual void DeSelect(int key, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelect__SWIG_0(swigCPtr, key, emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_0(swigCPtr, key, emit_message);
  }

  public virtual void DeSelect(int key) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelect__SWIG_1(swigCPtr, key);
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_1(swigCPtr, key);
  }

  /// <summary>
  /// DeSelect variants mirror the Select ones: key alone, key with include path, or a selection
  /// item, each with and without emit_message, six overloads and six director slots.
  /// </summary>
  public virtual void DeSelect(int key, int num_include_keys, int[] include_keys, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelect__SWIG_2(swigCPtr, key, num_include_keys, include_keys, emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_2(swigCPtr, key, num_include_keys, include_keys, emit_message);
  }

  public virtual void DeSelect(int key, int num_include_keys, int[] include_keys) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelect__SWIG_3(swigCPtr, key, num_include_keys, include_keys);
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_3(swigCPtr, key, num_include_keys, include_keys);
  }

  /// <summary>
  /// Passes the item's pointer for removal. The wrapper passed in is not disposed or altered on the
  /// managed side.
  /// </summary>
  public virtual void DeSelect(HSelectionItem remove_sel, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelect__SWIG_4(swigCPtr, HSelectionItem.getCPtr(remove_sel), emit_message);
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_4(swigCPtr, HSelectionItem.getCPtr(remove_sel), emit_message);
  }

  public virtual void DeSelect(HSelectionItem remove_sel) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelect__SWIG_5(swigCPtr, HSelectionItem.getCPtr(remove_sel));
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_5(swigCPtr, HSelectionItem.getCPtr(remove_sel));
  }

  /// <summary>
  /// Parameter is spelled emit_messag here and in its delegate and director wrapper; the spelling
  /// has no effect on marshalling, which is by position.
  /// </summary>
  public virtual void DeSelectRegion(HShellObject oShell, int region, bool emit_messag) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelectRegion__SWIG_0(swigCPtr, HShellObject.getCPtr(oShell), region, emit_messag);
    else
       HCSMVOPINVOKE.HSelectionSet_DeSelectRegionSwigExplicitHSelectionSet__SWIG_0(swigCPtr, HShellObject.getCPtr(oShell), region, emit_messag);
    // Same pending-exception rethrow as SelectRegion, applied after either dispatch branch.
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Region deselection with an include path. Like the other region calls, it rethrows any
  /// exception recorded by native code.
  /// </summary>
  public virtual void DeSelectRegion(HShellObject oShell, int num_include_keys, int[] include_keys, int region, bool emit_message) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelectRegion__SWIG_1(swigCPtr, HShellObject.getCPtr(oShell), num_include_keys, include_keys, region, emit_message);
    else
       HCSMVOPINVOKE.HSelectionSet_DeSelectRegionSwigExplicitHSelectionSet__SWIG_1(swigCPtr, HShellObject.getCPtr(oShell), num_include_keys, include_keys, region, emit_message);
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four-argument form of the include-path DeSelectRegion. It uses its own native entry and
  /// director slot 23 and ends with the same exception check.
  /// </summary>
  public virtual void DeSelectRegion(HShellObject oShell, int num_include_keys, int[] include_keys, int region) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelectRegion__SWIG_2(swigCPtr, HShellObject.getCPtr(oShell), num_include_keys, include_keys, region);
    else
       HCSMVOPINVOKE.HSelectionSet_DeSelectRegionSwigExplicitHSelectionSet__SWIG_2(swigCPtr, HShellObject.getCPtr(oShell), num_include_keys, include_keys, region);
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Getter and setter share the name HighlightRegionEdges, told apart by parameters. Each has its
  /// own director slot, 24 for the getter and 25 for the setter.
  /// </summary>
  public virtual bool HighlightRegionEdges() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdges__SWIG_0(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdgesSwigExplicitHSelectionSet__SWIG_0(swigCPtr);
    return ret;
  }

  public virtual void HighlightRegionEdges(bool yesno) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdges__SWIG_1(swigCPtr, yesno);
     else
       HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdgesSwigExplicitHSelectionSet__SWIG_1(swigCPtr, yesno);
  }

  /// <summary>
  /// Getter and setter pair for the auto-visibility flag, the same overload pattern as
  /// HighlightRegionEdges, with slots 26 and 27.
  /// </summary>
  public virtual bool HighlightRegionEdgesAutoVisibility() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdgesAutoVisibility__SWIG_0(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdgesAutoVisibilitySwigExplicitHSelectionSet__SWIG_0(swigCPtr);
    return ret;
  }

  public virtual void HighlightRegionEdgesAutoVisibility(bool yesno) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdgesAutoVisibility__SWIG_1(swigCPtr, yesno);
     else
       HCSMVOPINVOKE.HSelectionSet_HighlightRegionEdgesAutoVisibilitySwigExplicitHSelectionSet__SWIG_1(swigCPtr, yesno);
  }

  /// <summary>
  /// Clears the whole selection through the native call. It takes no emit_message flag, so any
  /// notification behaviour is fixed on the native side.
  /// </summary>
  public virtual void DeSelectAll() {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_DeSelectAll(swigCPtr);
     else
       HCSMVOPINVOKE.HSelectionSet_DeSelectAllSwigExplicitHSelectionSet(swigCPtr);
  }

  /// <summary>
  /// IsSelected comes in three forms (key, key plus include path, item), matching the Select forms.
  /// Each result comes from whichever native entry the dispatch rule picks.
  /// </summary>
  public virtual bool IsSelected(int key) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_IsSelected__SWIG_0(swigCPtr, key) : HCSMVOPINVOKE.HSelectionSet_IsSelectedSwigExplicitHSelectionSet__SWIG_0(swigCPtr, key);
    return ret;
  }

  public virtual bool IsSelected(int key, int num_include_keys, int[] include_keys) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_IsSelected__SWIG_1(swigCPtr, key, num_include_keys, include_keys) : HCSMVOPINVOKE.HSelectionSet_IsSelectedSwigExplicitHSelectionSet__SWIG_1(swigCPtr, key, num_include_keys, include_keys);
    return ret;
  }

  public virtual bool IsSelected(HSelectionItem item) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_IsSelected__SWIG_2(swigCPtr, HSelectionItem.getCPtr(item)) : HCSMVOPINVOKE.HSelectionSet_IsSelectedSwigExplicitHSelectionSet__SWIG_2(swigCPtr, HSelectionItem.getCPtr(item));
    return ret;
  }

  /// <summary>
  /// Region query: the include path is sized by num_include_keys on the callback path, as in the
  /// Select overloads.
  /// </summary>
  public virtual bool IsRegionSelected(int key, int num_include_keys, int[] include_keys, int region) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_IsRegionSelected(swigCPtr, key, num_include_keys, include_keys, region) : HCSMVOPINVOKE.HSelectionSet_IsRegionSelectedSwigExplicitHSelectionSet(swigCPtr, key, num_include_keys, include_keys, region);
    return ret;
  }

  /// <summary>
  /// Asks whether a segment key is one the native side treats as a highlight segment, the same set
  /// RegisterHighlightSeg and UnRegisterHighlightSeg add to and remove from.
  /// </summary>
  public virtual bool IsHighlightSegment(int segment_key) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_IsHighlightSegment(swigCPtr, segment_key) : HCSMVOPINVOKE.HSelectionSet_IsHighlightSegmentSwigExplicitHSelectionSet(swigCPtr, segment_key);
    return ret;
  }

  /// <summary>
  /// Passes the colour's pointer, and a null colour becomes a zero pointer. Any exception recorded
  /// by native code is rethrown after the call.
  /// </summary>
  public virtual void SetSelectionFaceColor(HPixelRGBA rgba) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionFaceColor(swigCPtr, HPixelRGBA.getCPtr(rgba));
    else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionFaceColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgba));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Bool setters like this one forward the value only. Whether the change shows without a redraw
  /// is decided by native code.
  /// </summary>
  public virtual void SetGrayScale(bool grayScale) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetGrayScale(swigCPtr, grayScale);
     else
       HCSMVOPINVOKE.HSelectionSet_SetGrayScaleSwigExplicitHSelectionSet(swigCPtr, grayScale);
  }

  public virtual void SetAllowDisplacement(bool allowDisplacement) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetAllowDisplacement(swigCPtr, allowDisplacement);
     else
       HCSMVOPINVOKE.HSelectionSet_SetAllowDisplacementSwigExplicitHSelectionSet(swigCPtr, allowDisplacement);
  }

  public virtual bool GetAllowDisplacement() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetAllowDisplacement(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetAllowDisplacementSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns nothing, so any result can only reach the caller through the HPixelRGBA passed in. The
  /// caller must supply a live, non-disposed colour object. The same applies to the other
  /// Get...Color methods.
  /// </summary>
  public virtual void GetSelectionFaceColor(HPixelRGBA rgba) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_GetSelectionFaceColor(swigCPtr, HPixelRGBA.getCPtr(rgba));
    else
       HCSMVOPINVOKE.HSelectionSet_GetSelectionFaceColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgba));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Setter and getter pairs for edge, cut-edge, cut-face and marker colours follow the face-colour
  /// pattern: pointer passed in, pending exception rethrown afterwards.
  /// </summary>
  public virtual void SetSelectionEdgeColor(HPixelRGBA rgb) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionEdgeColor(swigCPtr, HPixelRGBA.getCPtr(rgb));
    else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionEdgeColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgb));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void GetSelectionEdgeColor(HPixelRGBA rgba) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_GetSelectionEdgeColor(swigCPtr, HPixelRGBA.getCPtr(rgba));
    else
       HCSMVOPINVOKE.HSelectionSet_GetSelectionEdgeColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgba));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetSelectionCutEdgeColor(HPixelRGBA rgb) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionCutEdgeColor(swigCPtr, HPixelRGBA.getCPtr(rgb));
    else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionCutEdgeColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgb));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void GetSelectionCutEdgeColor(HPixelRGBA rgba) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_GetSelectionCutEdgeColor(swigCPtr, HPixelRGBA.getCPtr(rgba));
    else
       HCSMVOPINVOKE.HSelectionSet_GetSelectionCutEdgeColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgba));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetSelectionCutFaceColor(HPixelRGBA rgb) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionCutFaceColor(swigCPtr, HPixelRGBA.getCPtr(rgb));
    else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionCutFaceColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgb));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void GetSelectionCutFaceColor(HPixelRGBA rgba) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_GetSelectionCutFaceColor(swigCPtr, HPixelRGBA.getCPtr(rgba));
    else
       HCSMVOPINVOKE.HSelectionSet_GetSelectionCutFaceColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgba));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetSelectionMarkerColor(HPixelRGBA rgb) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionMarkerColor(swigCPtr, HPixelRGBA.getCPtr(rgb));
    else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionMarkerColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgb));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void GetSelectionMarkerColor(HPixelRGBA rgba) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_GetSelectionMarkerColor(swigCPtr, HPixelRGBA.getCPtr(rgba));
    else
       HCSMVOPINVOKE.HSelectionSet_GetSelectionMarkerColorSwigExplicitHSelectionSet(swigCPtr, HPixelRGBA.getCPtr(rgba));
    if (HCSMVOPINVOKE.SWIGPendingException.Pending) throw HCSMVOPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Edge weight and marker size are floats forwarded unchanged, with no range check in managed
  /// code.
  /// </summary>
  public virtual void SetSelectionEdgeWeight(float weight) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionEdgeWeight(swigCPtr, weight);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionEdgeWeightSwigExplicitHSelectionSet(swigCPtr, weight);
  }

  public virtual float GetSelectionEdgeWeight() {
    float ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSelectionEdgeWeight(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSelectionEdgeWeightSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetSelectionMarkerSize(float size) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionMarkerSize(swigCPtr, size);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionMarkerSizeSwigExplicitHSelectionSet(swigCPtr, size);
  }

  public virtual float GetSelectionMarkerSize() {
    float ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSelectionMarkerSize(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSelectionMarkerSizeSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Looks up by a uint position in the native selection. Valid positions are presumably below
  /// GetSize, but no bound is checked on the managed side.
  /// </summary>
  public virtual int GetAt(uint index) {
    int ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetAt(swigCPtr, index) : HCSMVOPINVOKE.HSelectionSet_GetAtSwigExplicitHSelectionSet(swigCPtr, index);
    return ret;
  }

  /// <summary>
  /// Returns a wrapper of the most specific known type: the native item's name string picks
  /// HSmartSelItem, HSubentitySelItem or the base HSelectionItem. All three are non-owning, so
  /// disposing the result never frees the native item.
  /// </summary>
  public HSelectionItem GetSelectionItemAt(uint index) {
    IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_GetSelectionItemAt(swigCPtr, index);
    // A zero pointer means no item at that index, and it becomes null before the name lookup would
    // receive a zero handle.
    if (cPtr == IntPtr.Zero) return null;
    // The HandleRef has no wrapper object because none exists yet. It only carries the raw pointer
    // for the name query.
    string name = HCSMVOPINVOKE.HSelectionItem_GetName(new HandleRef(null, cPtr));
    if (name == "HSmartSelItem") {
      return new HSmartSelItem(cPtr, false);
    } else if (name == "HSubentitySelItem") {
      return new HSubentitySelItem(cPtr, false);
    } else {
      // Any name other than the two recognised ones, including an empty string, falls back to the
      // base wrapper, so a subclass item of another kind loses its subclass wrapper.
      return new HSelectionItem(cPtr, false);
    }
  }

  /// <summary>
  /// Same type selection as GetSelectionItemAt, but the lookup is by key. Null means native code
  /// returned no item for that key.
  /// </summary>
  public HSelectionItem GetSelectionItem(int key) {
    IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_GetSelectionItem(swigCPtr, key);
    if (cPtr == IntPtr.Zero) return null;
    string name = HCSMVOPINVOKE.HSelectionItem_GetName(new HandleRef(null, cPtr));
    if (name == "HSmartSelItem") {
      return new HSmartSelItem(cPtr, false);
    } else if (name == "HSubentitySelItem") {
      return new HSubentitySelItem(cPtr, false);
    } else {
      return new HSelectionItem(cPtr, false);
    }
  }

  /// <summary>
  /// Not virtual and has no director slot, so subclasses cannot override it and native code reads
  /// the count without calling back into managed code.
  /// </summary>
  public uint GetSize() {
    uint ret = HCSMVOPINVOKE.HSelectionSet_GetSize(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Overridable reset, reached from native code through slot 52 when a subclass overrides it.
  /// </summary>
  public virtual void Reset() {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_Reset(swigCPtr);
     else
       HCSMVOPINVOKE.HSelectionSet_ResetSwigExplicitHSelectionSet(swigCPtr);
  }

  /// <summary>
  /// Returns the native bool result. The meaning of false is decided in native code.
  /// </summary>
  public virtual bool DeleteSelection(bool emit_message) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_DeleteSelection__SWIG_0(swigCPtr, emit_message) : HCSMVOPINVOKE.HSelectionSet_DeleteSelectionSwigExplicitHSelectionSet__SWIG_0(swigCPtr, emit_message);
    return ret;
  }

  public virtual bool DeleteSelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_DeleteSelection__SWIG_1(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_DeleteSelectionSwigExplicitHSelectionSet__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The highlight-style accessors and ToggleHighlightStyle are non-virtual and pass an int
  /// straight through, with no managed-side check.
  /// </summary>
  public int GetHighlightStyle() {
    int ret = HCSMVOPINVOKE.HSelectionSet_GetHighlightStyle(swigCPtr);
    return ret;
  }

  public void SetHighlightStyle(int key) {
    HCSMVOPINVOKE.HSelectionSet_SetHighlightStyle(swigCPtr, key);
  }

  /// <summary>
  /// Two non-virtual DeInstance forms: one by item pointer, where a null item becomes a zero
  /// pointer, and one by uint index. Both return the native bool unchanged.
  /// </summary>
  public bool DeInstance(HSelectionItem sel_item) {
    bool ret = HCSMVOPINVOKE.HSelectionSet_DeInstance__SWIG_0(swigCPtr, HSelectionItem.getCPtr(sel_item));
    return ret;
  }

  public bool DeInstance(uint index) {
    bool ret = HCSMVOPINVOKE.HSelectionSet_DeInstance__SWIG_1(swigCPtr, index);
    return ret;
  }

  /// <summary>
  /// Subwindow-penetration and the Allow... selection flags below each come as an overridable get
  /// and set pair, each with its own director slot.
  /// </summary>
  public virtual bool GetSubwindowPenetration() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSubwindowPenetration(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSubwindowPenetrationSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetSubwindowPenetration(bool allow) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSubwindowPenetration(swigCPtr, allow);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSubwindowPenetrationSwigExplicitHSelectionSet(swigCPtr, allow);
  }

  public virtual bool GetAllowSubentitySelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetAllowSubentitySelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetAllowSubentitySelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetAllowSubentitySelection(bool allow) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetAllowSubentitySelection(swigCPtr, allow);
     else
       HCSMVOPINVOKE.HSelectionSet_SetAllowSubentitySelectionSwigExplicitHSelectionSet(swigCPtr, allow);
  }

  /// <summary>
  /// The cast is applied to whichever branch's int result, so an int with no HSelectLevel member
  /// passes through as an undefined enum value.
  /// </summary>
  public virtual HSelectLevel GetSelectionLevel() {
    HSelectLevel ret = (HSelectLevel)((this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSelectionLevel(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSelectionLevelSwigExplicitHSelectionSet(swigCPtr));
    return ret;
  }

  /// <summary>
  /// The enum is sent as its int value. Native code receives exactly that number.
  /// </summary>
  public virtual void SetSelectionLevel(HSelectLevel level) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectionLevel(swigCPtr, (int)level);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSelectionLevelSwigExplicitHSelectionSet(swigCPtr, (int)level);
  }

  public virtual bool GetAllowEntitySelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetAllowEntitySelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetAllowEntitySelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetAllowEntitySelection(bool allow) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetAllowEntitySelection(swigCPtr, allow);
     else
       HCSMVOPINVOKE.HSelectionSet_SetAllowEntitySelectionSwigExplicitHSelectionSet(swigCPtr, allow);
  }

  public virtual bool GetAllowRegionSelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetAllowRegionSelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetAllowRegionSelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetAllowRegionSelection(bool allow) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetAllowRegionSelection(swigCPtr, allow);
     else
       HCSMVOPINVOKE.HSelectionSet_SetAllowRegionSelectionSwigExplicitHSelectionSet(swigCPtr, allow);
  }

  /// <summary>
  /// Adds a segment key to the native highlight-segment set that IsHighlightSegment queries.
  /// UnRegisterHighlightSeg is the counterpart. Neither is overridable.
  /// </summary>
  public void RegisterHighlightSeg(int seg_key) {
    HCSMVOPINVOKE.HSelectionSet_RegisterHighlightSeg(swigCPtr, seg_key);
  }

  public void UnRegisterHighlightSeg(int seg_key) {
    HCSMVOPINVOKE.HSelectionSet_UnRegisterHighlightSeg(swigCPtr, seg_key);
  }

  /// <summary>
  /// Returns HSelectionHighlightMode by casting the native int, the same unchecked conversion as
  /// the protected m_HighlightMode property.
  /// </summary>
  public virtual HSelectionHighlightMode GetHighlightMode() {
    HSelectionHighlightMode ret = (HSelectionHighlightMode)((this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetHighlightMode(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetHighlightModeSwigExplicitHSelectionSet(swigCPtr));
    return ret;
  }

  public virtual void SetHighlightMode(HSelectionHighlightMode m) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetHighlightMode(swigCPtr, (int)m);
     else
       HCSMVOPINVOKE.HSelectionSet_SetHighlightModeSwigExplicitHSelectionSet(swigCPtr, (int)m);
  }

  /// <summary>
  /// The transparency value is forwarded unchanged. Range handling, if any, is done by native code.
  /// </summary>
  public virtual void SetHighlightTransparency(float trans) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetHighlightTransparency(swigCPtr, trans);
     else
       HCSMVOPINVOKE.HSelectionSet_SetHighlightTransparencySwigExplicitHSelectionSet(swigCPtr, trans);
  }

  /// <summary>
  /// Returns the native selection segment key as an int, with nothing cached in managed code.
  /// </summary>
  public virtual int GetSelectionSegment() {
    int ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSelectionSegment(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSelectionSegmentSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public void ToggleHighlightStyle() {
    HCSMVOPINVOKE.HSelectionSet_ToggleHighlightStyle(swigCPtr);
  }

  /// <summary>
  /// Overridable query by key with director slot 69. It is separate from IsSelected and has its own
  /// native entry.
  /// </summary>
  public virtual bool GetIsSelection(int key) {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetIsSelection(swigCPtr, key) : HCSMVOPINVOKE.HSelectionSet_GetIsSelectionSwigExplicitHSelectionSet(swigCPtr, key);
    return ret;
  }

  public virtual bool GetReferenceSelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetReferenceSelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetReferenceSelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetReferenceSelection(bool ref_sel) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetReferenceSelection(swigCPtr, ref_sel);
     else
       HCSMVOPINVOKE.HSelectionSet_SetReferenceSelectionSwigExplicitHSelectionSet(swigCPtr, ref_sel);
  }

  /// <summary>
  /// The reference-selection type crosses as its int value, like the other enum parameters.
  /// </summary>
  public virtual void SetReferenceSelectionType(HRefSelType type) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetReferenceSelectionType(swigCPtr, (int)type);
     else
       HCSMVOPINVOKE.HSelectionSet_SetReferenceSelectionTypeSwigExplicitHSelectionSet(swigCPtr, (int)type);
  }

  /// <summary>
  /// Overridable, slot 73. A subclass override runs when native code calls UpdateHighlightStyle on
  /// this object.
  /// </summary>
  public virtual void UpdateHighlightStyle() {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_UpdateHighlightStyle(swigCPtr);
     else
       HCSMVOPINVOKE.HSelectionSet_UpdateHighlightStyleSwigExplicitHSelectionSet(swigCPtr);
  }

  /// <summary>
  /// Returns an opaque non-owning wrapper over the native cache pointer, or null for zero. It is
  /// useful only for passing back to SetPShowCache.
  /// </summary>
  public SWIGTYPE_p_HVHashPShowCache GetPShowCache() {
    IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_GetPShowCache(swigCPtr);
    SWIGTYPE_p_HVHashPShowCache ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_HVHashPShowCache(cPtr, false);
    return ret;
  }

  public void SetPShowCache(SWIGTYPE_p_HVHashPShowCache new_cache) {
    HCSMVOPINVOKE.HSelectionSet_SetPShowCache(swigCPtr, SWIGTYPE_p_HVHashPShowCache.getCPtr(new_cache));
  }

  /// <summary>
  /// FlushPShowCache and UpdateHighlighting are non-virtual, so native calls to them do not reach
  /// any managed override.
  /// </summary>
  public void FlushPShowCache() {
    HCSMVOPINVOKE.HSelectionSet_FlushPShowCache(swigCPtr);
  }

  public void UpdateHighlighting() {
    HCSMVOPINVOKE.HSelectionSet_UpdateHighlighting(swigCPtr);
  }

  /// <summary>
  /// Wraps the native view pointer fresh on each call. The result is non-owning, so disposing it
  /// leaves the view alive.
  /// </summary>
  public HBaseView GetView() {
    IntPtr cPtr = HCSMVOPINVOKE.HSelectionSet_GetView(swigCPtr);
    HBaseView ret = (cPtr == IntPtr.Zero) ? null : new HBaseView(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Non-virtual sort-flag accessors. The read side is the same state the protected
  /// m_bSortSelectionList property reads.
  /// </summary>
  public void SetSortSelectionList(bool sort) {
    HCSMVOPINVOKE.HSelectionSet_SetSortSelectionList(swigCPtr, sort);
  }

  public bool GetSortSelectionList() {
    bool ret = HCSMVOPINVOKE.HSelectionSet_GetSortSelectionList(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The face, edge and vertex subentity flags each have an overridable getter and setter, with
  /// director slots 74 to 79 in that order.
  /// </summary>
  public virtual bool GetSubentityFaceSelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSubentityFaceSelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSubentityFaceSelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetSubentityFaceSelection(bool select) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSubentityFaceSelection(swigCPtr, select);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSubentityFaceSelectionSwigExplicitHSelectionSet(swigCPtr, select);
  }

  public virtual bool GetSubentityEdgeSelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSubentityEdgeSelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSubentityEdgeSelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetSubentityEdgeSelection(bool select) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSubentityEdgeSelection(swigCPtr, select);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSubentityEdgeSelectionSwigExplicitHSelectionSet(swigCPtr, select);
  }

  public virtual bool GetSubentityVertexSelection() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSubentityVertexSelection(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSubentityVertexSelectionSwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  public virtual void SetSubentityVertexSelection(bool select) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSubentityVertexSelection(swigCPtr, select);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSubentityVertexSelectionSwigExplicitHSelectionSet(swigCPtr, select);
  }

  /// <summary>
  /// Returns nothing, so the bounds can reach the caller only through the two HPoint objects passed
  /// in. Both must be live wrappers, and a null one reaches native code as a zero pointer.
  /// </summary>
  public void GetSelectionBounding(HPoint minimum, HPoint maximum) {
    HCSMVOPINVOKE.HSelectionSet_GetSelectionBounding(swigCPtr, HPoint.getCPtr(minimum), HPoint.getCPtr(maximum));
  }

  /// <summary>
  /// Notify flag setter and getter, slots 80 and 81, the last two director slots.
  /// </summary>
  public virtual void SetSelectWillNotify(bool notify) {
    if (this.GetType() == typeof(HSelectionSet))
       HCSMVOPINVOKE.HSelectionSet_SetSelectWillNotify(swigCPtr, notify);
     else
       HCSMVOPINVOKE.HSelectionSet_SetSelectWillNotifySwigExplicitHSelectionSet(swigCPtr, notify);
  }

  public virtual bool GetSelectWillNotify() {
    bool ret = (this.GetType() == typeof(HSelectionSet)) ? HCSMVOPINVOKE.HSelectionSet_GetSelectWillNotify(swigCPtr) : HCSMVOPINVOKE.HSelectionSet_GetSelectWillNotifySwigExplicitHSelectionSet(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Walks all 82 overridable methods in slot order and creates a delegate only where the runtime
  /// type overrides the method. All 82 slots, set or null, go to native code in one call. For a
  /// plain HSelectionSet every check is false, so all slots are null and native code keeps its own
  /// implementations.
  /// </summary>
  private void SwigDirectorConnect() {
    // Each check pairs a method name with the matching swigMethodTypes array, so overloads such as
    // the two UpdateTransparency forms are told apart by their exact parameter types.
    if (SwigDerivedClassHasMethod("UpdateTransparency", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateHSelectionSet_0(SwigDirectorUpdateTransparency__SWIG_0);
    if (SwigDerivedClassHasMethod("UpdateTransparency", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateHSelectionSet_1(SwigDirectorUpdateTransparency__SWIG_1);
    if (SwigDerivedClassHasMethod("Init", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateHSelectionSet_2(SwigDirectorInit);
    if (SwigDerivedClassHasMethod("Select", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateHSelectionSet_3(SwigDirectorSelect__SWIG_0);
    if (SwigDerivedClassHasMethod("Select", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateHSelectionSet_4(SwigDirectorSelect__SWIG_1);
    if (SwigDerivedClassHasMethod("Select", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateHSelectionSet_5(SwigDirectorSelect__SWIG_2);
    if (SwigDerivedClassHasMethod("Select", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateHSelectionSet_6(SwigDirectorSelect__SWIG_3);
    if (SwigDerivedClassHasMethod("SelectRegion", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateHSelectionSet_7(SwigDirectorSelectRegion);
    if (SwigDerivedClassHasMethod("SelectSubentity", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateHSelectionSet_8(SwigDirectorSelectSubentity__SWIG_0);
    if (SwigDerivedClassHasMethod("SelectSubentity", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateHSelectionSet_9(SwigDirectorSelectSubentity__SWIG_1);
    if (SwigDerivedClassHasMethod("SelectSubentity", swigMethodTypes10))
      swigDelegate10 = new SwigDelegateHSelectionSet_10(SwigDirectorSelectSubentity__SWIG_2);
    if (SwigDerivedClassHasMethod("SelectSubentity", swigMethodTypes11))
      swigDelegate11 = new SwigDelegateHSelectionSet_11(SwigDirectorSelectSubentity__SWIG_3);
    if (SwigDerivedClassHasMethod("SelectSubentity", swigMethodTypes12))
      swigDelegate12 = new SwigDelegateHSelectionSet_12(SwigDirectorSelectSubentity__SWIG_4);
    if (SwigDerivedClassHasMethod("Select", swigMethodTypes13))
      swigDelegate13 = new SwigDelegateHSelectionSet_13(SwigDirectorSelect__SWIG_4);
    if (SwigDerivedClassHasMethod("Select", swigMethodTypes14))
      swigDelegate14 = new SwigDelegateHSelectionSet_14(SwigDirectorSelect__SWIG_5);
    if (SwigDerivedClassHasMethod("DeSelect", swigMethodTypes15))
      swigDelegate15 = new SwigDelegateHSelectionSet_15(SwigDirectorDeSelect__SWIG_0);
    if (SwigDerivedClassHasMethod("DeSelect", swigMethodTypes16))
      swigDelegate16 = new SwigDelegateHSelectionSet_16(SwigDirectorDeSelect__SWIG_1);
    if (SwigDerivedClassHasMethod("DeSelect", swigMethodTypes17))
      swigDelegate17 = new SwigDelegateHSelectionSet_17(SwigDirectorDeSelect__SWIG_2);
    if (SwigDerivedClassHasMethod("DeSelect", swigMethodTypes18))
      swigDelegate18 = new SwigDelegateHSelectionSet_18(SwigDirectorDeSelect__SWIG_3);
    if (SwigDerivedClassHasMethod("DeSelect", swigMethodTypes19))
      swigDelegate19 = new SwigDelegateHSelectionSet_19(SwigDirectorDeSelect__SWIG_4);
    if (SwigDerivedClassHasMethod("DeSelect", swigMethodTypes20))
      swigDelegate20 = new SwigDelegateHSelectionSet_20(SwigDirectorDeSelect__SWIG_5);
    if (SwigDerivedClassHasMethod("DeSelectRegion", swigMethodTypes21))
      swigDelegate21 = new SwigDelegateHSelectionSet_21(SwigDirectorDeSelectRegion__SWIG_0);
    if (SwigDerivedClassHasMethod("DeSelectRegion", swigMethodTypes22))
      swigDelegate22 = new SwigDelegateHSelectionSet_22(SwigDirectorDeSelectRegion__SWIG_1);
    if (SwigDerivedClassHasMethod("DeSelectRegion", swigMethodTypes23))
      swigDelegate23 = new SwigDelegateHSelectionSet_23(SwigDirectorDeSelectRegion__SWIG_2);
    if (SwigDerivedClassHasMethod("HighlightRegionEdges", swigMethodTypes24))
      swigDelegate24 = new SwigDelegateHSelectionSet_24(SwigDirectorHighlightRegionEdges__SWIG_0);
    if (SwigDerivedClassHasMethod("HighlightRegionEdges", swigMethodTypes25))
      swigDelegate25 = new SwigDelegateHSelectionSet_25(SwigDirectorHighlightRegionEdges__SWIG_1);
    if (SwigDerivedClassHasMethod("HighlightRegionEdgesAutoVisibility", swigMethodTypes26))
      swigDelegate26 = new SwigDelegateHSelectionSet_26(SwigDirectorHighlightRegionEdgesAutoVisibility__SWIG_0);
    if (SwigDerivedClassHasMethod("HighlightRegionEdgesAutoVisibility", swigMethodTypes27))
      swigDelegate27 = new SwigDelegateHSelectionSet_27(SwigDirectorHighlightRegionEdgesAutoVisibility__SWIG_1);
    if (SwigDerivedClassHasMethod("DeSelectAll", swigMethodTypes28))
      swigDelegate28 = new SwigDelegateHSelectionSet_28(SwigDirectorDeSelectAll);
    if (SwigDerivedClassHasMethod("IsSelected", swigMethodTypes29))
      swigDelegate29 = new SwigDelegateHSelectionSet_29(SwigDirectorIsSelected__SWIG_0);
    if (SwigDerivedClassHasMethod("IsSelected", swigMethodTypes30))
      swigDelegate30 = new SwigDelegateHSelectionSet_30(SwigDirectorIsSelected__SWIG_1);
    if (SwigDerivedClassHasMethod("IsSelected", swigMethodTypes31))
      swigDelegate31 = new SwigDelegateHSelectionSet_31(SwigDirectorIsSelected__SWIG_2);
    if (SwigDerivedClassHasMethod("IsRegionSelected", swigMethodTypes32))
      swigDelegate32 = new SwigDelegateHSelectionSet_32(SwigDirectorIsRegionSelected);
    if (SwigDerivedClassHasMethod("IsHighlightSegment", swigMethodTypes33))
      swigDelegate33 = new SwigDelegateHSelectionSet_33(SwigDirectorIsHighlightSegment);
    if (SwigDerivedClassHasMethod("SetSelectionFaceColor", swigMethodTypes34))
      swigDelegate34 = new SwigDelegateHSelectionSet_34(SwigDirectorSetSelectionFaceColor);
    if (SwigDerivedClassHasMethod("SetGrayScale", swigMethodTypes35))
      swigDelegate35 = new SwigDelegateHSelectionSet_35(SwigDirectorSetGrayScale);
    if (SwigDerivedClassHasMethod("SetAllowDisplacement", swigMethodTypes36))
      swigDelegate36 = new SwigDelegateHSelectionSet_36(SwigDirectorSetAllowDisplacement);
    if (SwigDerivedClassHasMethod("GetAllowDisplacement", swigMethodTypes37))
      swigDelegate37 = new SwigDelegateHSelectionSet_37(SwigDirectorGetAllowDisplacement);
    if (SwigDerivedClassHasMethod("GetSelectionFaceColor", swigMethodTypes38))
      swigDelegate38 = new SwigDelegateHSelectionSet_38(SwigDirectorGetSelectionFaceColor);
    if (SwigDerivedClassHasMethod("SetSelectionEdgeColor", swigMethodTypes39))
      swigDelegate39 = new SwigDelegateHSelectionSet_39(SwigDirectorSetSelectionEdgeColor);
    if (SwigDerivedClassHasMethod("GetSelectionEdgeColor", swigMethodTypes40))
      swigDelegate40 = new SwigDelegateHSelectionSet_40(SwigDirectorGetSelectionEdgeColor);
    if (SwigDerivedClassHasMethod("SetSelectionCutEdgeColor", swigMethodTypes41))
      swigDelegate41 = new SwigDelegateHSelectionSet_41(SwigDirectorSetSelectionCutEdgeColor);
    if (SwigDerivedClassHasMethod("GetSelectionCutEdgeColor", swigMethodTypes42))
      swigDelegate42 = new SwigDelegateHSelectionSet_42(SwigDirectorGetSelectionCutEdgeColor);
    if (SwigDerivedClassHasMethod("SetSelectionCutFaceColor", swigMethodTypes43))
      swigDelegate43 = new SwigDelegateHSelectionSet_43(SwigDirectorSetSelectionCutFaceColor);
    if (SwigDerivedClassHasMethod("GetSelectionCutFaceColor", swigMethodTypes44))
      swigDelegate44 = new SwigDelegateHSelectionSet_44(SwigDirectorGetSelectionCutFaceColor);
    if (SwigDerivedClassHasMethod("SetSelectionMarkerColor", swigMethodTypes45))
      swigDelegate45 = new SwigDelegateHSelectionSet_45(SwigDirectorSetSelectionMarkerColor);
    if (SwigDerivedClassHasMethod("GetSelectionMarkerColor", swigMethodTypes46))
      swigDelegate46 = new SwigDelegateHSelectionSet_46(SwigDirectorGetSelectionMarkerColor);
    if (SwigDerivedClassHasMethod("SetSelectionEdgeWeight", swigMethodTypes47))
      swigDelegate47 = new SwigDelegateHSelectionSet_47(SwigDirectorSetSelectionEdgeWeight);
    if (SwigDerivedClassHasMethod("GetSelectionEdgeWeight", swigMethodTypes48))
      swigDelegate48 = new SwigDelegateHSelectionSet_48(SwigDirectorGetSelectionEdgeWeight);
    if (SwigDerivedClassHasMethod("SetSelectionMarkerSize", swigMethodTypes49))
      swigDelegate49 = new SwigDelegateHSelectionSet_49(SwigDirectorSetSelectionMarkerSize);
    if (SwigDerivedClassHasMethod("GetSelectionMarkerSize", swigMethodTypes50))
      swigDelegate50 = new SwigDelegateHSelectionSet_50(SwigDirectorGetSelectionMarkerSize);
    if (SwigDerivedClassHasMethod("GetAt", swigMethodTypes51))
      swigDelegate51 = new SwigDelegateHSelectionSet_51(SwigDirectorGetAt);
    if (SwigDerivedClassHasMethod("Reset", swigMethodTypes52))
      swigDelegate52 = new SwigDelegateHSelectionSet_52(SwigDirectorReset);
    if (SwigDerivedClassHasMethod("DeleteSelection", swigMethodTypes53))
      swigDelegate53 = new SwigDelegateHSelectionSet_53(SwigDirectorDeleteSelection__SWIG_0);
    if (SwigDerivedClassHasMethod("DeleteSelection", swigMethodTypes54))
      swigDelegate54 = new SwigDelegateHSelectionSet_54(SwigDirectorDeleteSelection__SWIG_1);
    if (SwigDerivedClassHasMethod("GetSubwindowPenetration", swigMethodTypes55))
      swigDelegate55 = new SwigDelegateHSelectionSet_55(SwigDirectorGetSubwindowPenetration);
    if (SwigDerivedClassHasMethod("SetSubwindowPenetration", swigMethodTypes56))
      swigDelegate56 = new SwigDelegateHSelectionSet_56(SwigDirectorSetSubwindowPenetration);
    if (SwigDerivedClassHasMethod("GetAllowSubentitySelection", swigMethodTypes57))
      swigDelegate57 = new SwigDelegateHSelectionSet_57(SwigDirectorGetAllowSubentitySelection);
    if (SwigDerivedClassHasMethod("SetAllowSubentitySelection", swigMethodTypes58))
      swigDelegate58 = new SwigDelegateHSelectionSet_58(SwigDirectorSetAllowSubentitySelection);
    if (SwigDerivedClassHasMethod("GetSelectionLevel", swigMethodTypes59))
      swigDelegate59 = new SwigDelegateHSelectionSet_59(SwigDirectorGetSelectionLevel);
    if (SwigDerivedClassHasMethod("SetSelectionLevel", swigMethodTypes60))
      swigDelegate60 = new SwigDelegateHSelectionSet_60(SwigDirectorSetSelectionLevel);
    if (SwigDerivedClassHasMethod("GetAllowEntitySelection", swigMethodTypes61))
      swigDelegate61 = new SwigDelegateHSelectionSet_61(SwigDirectorGetAllowEntitySelection);
    if (SwigDerivedClassHasMethod("SetAllowEntitySelection", swigMethodTypes62))
      swigDelegate62 = new SwigDelegateHSelectionSet_62(SwigDirectorSetAllowEntitySelection);
    if (SwigDerivedClassHasMethod("GetAllowRegionSelection", swigMethodTypes63))
      swigDelegate63 = new SwigDelegateHSelectionSet_63(SwigDirectorGetAllowRegionSelection);
    if (SwigDerivedClassHasMethod("SetAllowRegionSelection", swigMethodTypes64))
      swigDelegate64 = new SwigDelegateHSelectionSet_64(SwigDirectorSetAllowRegionSelection);
    if (SwigDerivedClassHasMethod("GetHighlightMode", swigMethodTypes65))
      swigDelegate65 = new SwigDelegateHSelectionSet_65(SwigDirectorGetHighlightMode);
    if (SwigDerivedClassHasMethod("SetHighlightMode", swigMethodTypes66))
      swigDelegate66 = new SwigDelegateHSelectionSet_66(SwigDirectorSetHighlightMode);
    if (SwigDerivedClassHasMethod("SetHighlightTransparency", swigMethodTypes67))
      swigDelegate67 = new SwigDelegateHSelectionSet_67(SwigDirectorSetHighlightTransparency);
    if (SwigDerivedClassHasMethod("GetSelectionSegment", swigMethodTypes68))
      swigDelegate68 = new SwigDelegateHSelectionSet_68(SwigDirectorGetSelectionSegment);
    if (SwigDerivedClassHasMethod("GetIsSelection", swigMethodTypes69))
      swigDelegate69 = new SwigDelegateHSelectionSet_69(SwigDirectorGetIsSelection);
    if (SwigDerivedClassHasMethod("GetReferenceSelection", swigMethodTypes70))
      swigDelegate70 = new SwigDelegateHSelectionSet_70(SwigDirectorGetReferenceSelection);
    if (SwigDerivedClassHasMethod("SetReferenceSelection", swigMethodTypes71))
      swigDelegate71 = new SwigDelegateHSelectionSet_71(SwigDirectorSetReferenceSelection);
    if (SwigDerivedClassHasMethod("SetReferenceSelectionType", swigMethodTypes72))
      swigDelegate72 = new SwigDelegateHSelectionSet_72(SwigDirectorSetReferenceSelectionType);
    if (SwigDerivedClassHasMethod("UpdateHighlightStyle", swigMethodTypes73))
      swigDelegate73 = new SwigDelegateHSelectionSet_73(SwigDirectorUpdateHighlightStyle);
    if (SwigDerivedClassHasMethod("GetSubentityFaceSelection", swigMethodTypes74))
      swigDelegate74 = new SwigDelegateHSelectionSet_74(SwigDirectorGetSubentityFaceSelection);
    if (SwigDerivedClassHasMethod("SetSubentityFaceSelection", swigMethodTypes75))
      swigDelegate75 = new SwigDelegateHSelectionSet_75(SwigDirectorSetSubentityFaceSelection);
    if (SwigDerivedClassHasMethod("GetSubentityEdgeSelection", swigMethodTypes76))
      swigDelegate76 = new SwigDelegateHSelectionSet_76(SwigDirectorGetSubentityEdgeSelection);
    if (SwigDerivedClassHasMethod("SetSubentityEdgeSelection", swigMethodTypes77))
      swigDelegate77 = new SwigDelegateHSelectionSet_77(SwigDirectorSetSubentityEdgeSelection);
    if (SwigDerivedClassHasMethod("GetSubentityVertexSelection", swigMethodTypes78))
      swigDelegate78 = new SwigDelegateHSelectionSet_78(SwigDirectorGetSubentityVertexSelection);
    if (SwigDerivedClassHasMethod("SetSubentityVertexSelection", swigMethodTypes79))
      swigDelegate79 = new SwigDelegateHSelectionSet_79(SwigDirectorSetSubentityVertexSelection);
    if (SwigDerivedClassHasMethod("SetSelectWillNotify", swigMethodTypes80))
      swigDelegate80 = new SwigDelegateHSelectionSet_80(SwigDirectorSetSelectWillNotify);
    if (SwigDerivedClassHasMethod("GetSelectWillNotify", swigMethodTypes81))
      swigDelegate81 = new SwigDelegateHSelectionSet_81(SwigDirectorGetSelectWillNotify);
    // Argument order must match slot order 0 to 81 as the native side expects. A slot passed out
    // of place would route native calls to the wrong managed method.
    HCSMVOPINVOKE.HSelectionSet_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12, swigDelegate13, swigDelegate14, swigDelegate15, swigDelegate16, swigDelegate17, swigDelegate18, swigDelegate19, swigDelegate20, swigDelegate21, swigDelegate22, swigDelegate23, swigDelegate24, swigDelegate25, swigDelegate26, swigDelegate27, swigDelegate28, swigDelegate29, swigDelegate30, swigDelegate31, swigDelegate32, swigDelegate33, swigDelegate34, swigDelegate35, swigDelegate36, swigDelegate37, swigDelegate38, swigDelegate39, swigDelegate40, swigDelegate41, swigDelegate42, swigDelegate43, swigDelegate44, swigDelegate45, swigDelegate46, swigDelegate47, swigDelegate48, swigDelegate49, swigDelegate50, swigDelegate51, swigDelegate52, swigDelegate53, swigDelegate54, swigDelegate55, swigDelegate56, swigDelegate57, swigDelegate58, swigDelegate59, swigDelegate60, swigDelegate61, swigDelegate62, swigDelegate63, swigDelegate64, swigDelegate65, swigDelegate66, swigDelegate67, swigDelegate68, swigDelegate69, swigDelegate70, swigDelegate71, swigDelegate72, swigDelegate73, swigDelegate74, swigDelegate75, swigDelegate76, swigDelegate77, swigDelegate78, swigDelegate79, swigDelegate80, swigDelegate81);
  }

  /// <summary>
  /// Looks up the method by exact parameter types among public and non-public instance methods,
  /// which is how protected UpdateTransparency is also found. It then asks whether the
  /// implementation found was declared below HSelectionSet.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // IsSubclassOf is false for HSelectionSet itself. Example: for class MySet : HSelectionSet
    // overriding Init(), DeclaringType is MySet and the result is true. If Init is not overridden,
    // DeclaringType is HSelectionSet and the result is false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(HSelectionSet));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Director callbacks: native code calls these through the delegates, and each forwards to the
  /// virtual method so the subclass override runs.
  /// </summary>
  private void SwigDirectorUpdateTransparency__SWIG_0(bool force_flush) {
    UpdateTransparency(force_flush);
  }

  private void SwigDirectorUpdateTransparency__SWIG_1() {
    UpdateTransparency();
  }

  private void SwigDirectorInit() {
    Init();
  }

  /// <summary>
  /// The MarshalAs attribute sizes include_keys from parameter 1, num_include_keys, when native
  /// code calls back. With num_include_keys 0 the array arrives empty.
  /// </summary>
  private void SwigDirectorSelect__SWIG_0(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, bool emit_message) {
    Select(key, num_include_keys, include_keys, emit_message);
  }

  private void SwigDirectorSelect__SWIG_1(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys) {
    Select(key, num_include_keys, include_keys);
  }

  /// <summary>
  /// Native code passes a raw item pointer. It is wrapped non-owning, so the override can use it
  /// but disposing the wrapper does not free the native item.
  /// </summary>
  private void SwigDirectorSelect__SWIG_2(IntPtr new_sel, bool emit_message) {
    Select(new HSelectionItem(new_sel, false), emit_message);
  }

  private void SwigDirectorSelect__SWIG_3(IntPtr new_sel) {
    Select(new HSelectionItem(new_sel, false));
  }

  /// <summary>
  /// The shell pointer is wrapped non-owning before the override sees it, and the include path is
  /// sized by num_include_keys.
  /// </summary>
  private void SwigDirectorSelectRegion(IntPtr oShell, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region, bool emit_message) {
    SelectRegion(new HShellObject(oShell, false), num_include_keys, include_keys, region, emit_message);
  }

  /// <summary>
  /// Three arrays take their length from parameter 3, count. For example, count 5 marshals five
  /// entries each of faces, vertex1 and vertex2, while include_keys is sized separately by
  /// num_include_keys.
  /// </summary>
  private void SwigDirectorSelectSubentity__SWIG_0(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex1, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex2, bool emit_message) {
    SelectSubentity(key, num_include_keys, include_keys, count, faces, vertex1, vertex2, emit_message);
  }

  private void SwigDirectorSelectSubentity__SWIG_1(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex1, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex2) {
    SelectSubentity(key, num_include_keys, include_keys, count, faces, vertex1, vertex2);
  }

  private void SwigDirectorSelectSubentity__SWIG_2(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex1) {
    SelectSubentity(key, num_include_keys, include_keys, count, faces, vertex1);
  }

  private void SwigDirectorSelectSubentity__SWIG_3(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces) {
    SelectSubentity(key, num_include_keys, include_keys, count, faces);
  }

  private void SwigDirectorSelectSubentity__SWIG_4(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count) {
    SelectSubentity(key, num_include_keys, include_keys, count);
  }

  /// <summary>
  /// The segment path arrives as a marshalled string and is passed unchanged to the path-based
  /// Select override.
  /// </summary>
  private void SwigDirectorSelect__SWIG_4(int key, string segpath, int include_key, int includer_key, bool emit_message) {
    Select(key, segpath, include_key, includer_key, emit_message);
  }

  private void SwigDirectorSelect__SWIG_5(int key, string segpath, int include_key, int includer_key) {
    Select(key, segpath, include_key, includer_key);
  }

  private void SwigDirectorDeSelect__SWIG_0(int key, bool emit_message) {
    DeSelect(key, emit_message);
  }

  private void SwigDirectorDeSelect__SWIG_1(int key) {
    DeSelect(key);
  }

  private void SwigDirectorDeSelect__SWIG_2(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, bool emit_message) {
    DeSelect(key, num_include_keys, include_keys, emit_message);
  }

  private void SwigDirectorDeSelect__SWIG_3(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys) {
    DeSelect(key, num_include_keys, include_keys);
  }

  /// <summary>
  /// Wrapping mirrors the Select item callbacks: a fresh non-owning HSelectionItem per call.
  /// </summary>
  private void SwigDirectorDeSelect__SWIG_4(IntPtr remove_sel, bool emit_message) {
    DeSelect(new HSelectionItem(remove_sel, false), emit_message);
  }

  private void SwigDirectorDeSelect__SWIG_5(IntPtr remove_sel) {
    DeSelect(new HSelectionItem(remove_sel, false));
  }

  /// <summary>
  /// Forwards to the three-argument DeSelectRegion. Since the managed method rethrows pending
  /// exceptions, an exception raised by the override propagates from here back toward native code.
  /// </summary>
  private void SwigDirectorDeSelectRegion__SWIG_0(IntPtr oShell, int region, bool emit_messag) {
    DeSelectRegion(new HShellObject(oShell, false), region, emit_messag);
  }

  private void SwigDirectorDeSelectRegion__SWIG_1(IntPtr oShell, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region, bool emit_message) {
    DeSelectRegion(new HShellObject(oShell, false), num_include_keys, include_keys, region, emit_message);
  }

  private void SwigDirectorDeSelectRegion__SWIG_2(IntPtr oShell, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region) {
    DeSelectRegion(new HShellObject(oShell, false), num_include_keys, include_keys, region);
  }

  /// <summary>
  /// Callbacks with results return the override's value to native code unchanged. Bool and float
  /// results are marshalled by the delegate signature.
  /// </summary>
  private bool SwigDirectorHighlightRegionEdges__SWIG_0() {
    return HighlightRegionEdges();
  }

  private void SwigDirectorHighlightRegionEdges__SWIG_1(bool yesno) {
    HighlightRegionEdges(yesno);
  }

  private bool SwigDirectorHighlightRegionEdgesAutoVisibility__SWIG_0() {
    return HighlightRegionEdgesAutoVisibility();
  }

  private void SwigDirectorHighlightRegionEdgesAutoVisibility__SWIG_1(bool yesno) {
    HighlightRegionEdgesAutoVisibility(yesno);
  }

  private void SwigDirectorDeSelectAll() {
    DeSelectAll();
  }

  private bool SwigDirectorIsSelected__SWIG_0(int key) {
    return IsSelected(key);
  }

  private bool SwigDirectorIsSelected__SWIG_1(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys) {
    return IsSelected(key, num_include_keys, include_keys);
  }

  /// <summary>
  /// The item pointer is wrapped non-owning for the override's use, and its bool result goes back
  /// to native code.
  /// </summary>
  private bool SwigDirectorIsSelected__SWIG_2(IntPtr item) {
    return IsSelected(new HSelectionItem(item, false));
  }

  private bool SwigDirectorIsRegionSelected(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region) {
    return IsRegionSelected(key, num_include_keys, include_keys, region);
  }

  private bool SwigDirectorIsHighlightSegment(int segment_key) {
    return IsHighlightSegment(segment_key);
  }

  /// <summary>
  /// Colour callbacks wrap the native colour pointer non-owning. For the Get variants, the override
  /// fills that wrapper, which writes into native memory.
  /// </summary>
  private void SwigDirectorSetSelectionFaceColor(IntPtr rgba) {
    SetSelectionFaceColor(new HPixelRGBA(rgba, false));
  }

  private void SwigDirectorSetGrayScale(bool grayScale) {
    SetGrayScale(grayScale);
  }

  private void SwigDirectorSetAllowDisplacement(bool allowDisplacement) {
    SetAllowDisplacement(allowDisplacement);
  }

  private bool SwigDirectorGetAllowDisplacement() {
    return GetAllowDisplacement();
  }

  private void SwigDirectorGetSelectionFaceColor(IntPtr rgba) {
    GetSelectionFaceColor(new HPixelRGBA(rgba, false));
  }

  private void SwigDirectorSetSelectionEdgeColor(IntPtr rgb) {
    SetSelectionEdgeColor(new HPixelRGBA(rgb, false));
  }

  private void SwigDirectorGetSelectionEdgeColor(IntPtr rgba) {
    GetSelectionEdgeColor(new HPixelRGBA(rgba, false));
  }

  private void SwigDirectorSetSelectionCutEdgeColor(IntPtr rgb) {
    SetSelectionCutEdgeColor(new HPixelRGBA(rgb, false));
  }

  private void SwigDirectorGetSelectionCutEdgeColor(IntPtr rgba) {
    GetSelectionCutEdgeColor(new HPixelRGBA(rgba, false));
  }

  private void SwigDirectorSetSelectionCutFaceColor(IntPtr rgb) {
    SetSelectionCutFaceColor(new HPixelRGBA(rgb, false));
  }

  private void SwigDirectorGetSelectionCutFaceColor(IntPtr rgba) {
    GetSelectionCutFaceColor(new HPixelRGBA(rgba, false));
  }

  private void SwigDirectorSetSelectionMarkerColor(IntPtr rgb) {
    SetSelectionMarkerColor(new HPixelRGBA(rgb, false));
  }

  private void SwigDirectorGetSelectionMarkerColor(IntPtr rgba) {
    GetSelectionMarkerColor(new HPixelRGBA(rgba, false));
  }

  private void SwigDirectorSetSelectionEdgeWeight(float weight) {
    SetSelectionEdgeWeight(weight);
  }

  private float SwigDirectorGetSelectionEdgeWeight() {
    return GetSelectionEdgeWeight();
  }

  private void SwigDirectorSetSelectionMarkerSize(float size) {
    SetSelectionMarkerSize(size);
  }

  private float SwigDirectorGetSelectionMarkerSize() {
    return GetSelectionMarkerSize();
  }

  /// <summary>
  /// Returns the override's int for the given index straight to native code, with no managed bound
  /// check.
  /// </summary>
  private int SwigDirectorGetAt(uint index) {
    return GetAt(index);
  }

  private void SwigDirectorReset() {
    Reset();
  }

  private bool SwigDirectorDeleteSelection__SWIG_0(bool emit_message) {
    return DeleteSelection(emit_message);
  }

  private bool SwigDirectorDeleteSelection__SWIG_1() {
    return DeleteSelection();
  }

  private bool SwigDirectorGetSubwindowPenetration() {
    return GetSubwindowPenetration();
  }

  private void SwigDirectorSetSubwindowPenetration(bool allow) {
    SetSubwindowPenetration(allow);
  }

  private bool SwigDirectorGetAllowSubentitySelection() {
    return GetAllowSubentitySelection();
  }

  private void SwigDirectorSetAllowSubentitySelection(bool allow) {
    SetAllowSubentitySelection(allow);
  }

  /// <summary>
  /// Enum results are converted to int for native code, and int arguments are cast back to the enum
  /// before the override sees them, as in the level, mode and reference-type callbacks.
  /// </summary>
  private int SwigDirectorGetSelectionLevel() {
    return (int)GetSelectionLevel();
  }

  /// <summary>
  /// Any int from native code becomes an HSelectLevel without validation, so an override may
  /// receive an undefined enum value.
  /// </summary>
  private void SwigDirectorSetSelectionLevel(int level) {
    SetSelectionLevel((HSelectLevel)level);
  }

  private bool SwigDirectorGetAllowEntitySelection() {
    return GetAllowEntitySelection();
  }

  private void SwigDirectorSetAllowEntitySelection(bool allow) {
    SetAllowEntitySelection(allow);
  }

  private bool SwigDirectorGetAllowRegionSelection() {
    return GetAllowRegionSelection();
  }

  private void SwigDirectorSetAllowRegionSelection(bool allow) {
    SetAllowRegionSelection(allow);
  }

  private int SwigDirectorGetHighlightMode() {
    return (int)GetHighlightMode();
  }

  /// <summary>
  /// Same unchecked int-to-enum cast as SetSelectionLevel, here for HSelectionHighlightMode.
  /// </summary>
  private void SwigDirectorSetHighlightMode(int m) {
    SetHighlightMode((HSelectionHighlightMode)m);
  }

  private void SwigDirectorSetHighlightTransparency(float trans) {
    SetHighlightTransparency(trans);
  }

  private int SwigDirectorGetSelectionSegment() {
    return GetSelectionSegment();
  }

  private bool SwigDirectorGetIsSelection(int key) {
    return GetIsSelection(key);
  }

  private bool SwigDirectorGetReferenceSelection() {
    return GetReferenceSelection();
  }

  private void SwigDirectorSetReferenceSelection(bool ref_sel) {
    SetReferenceSelection(ref_sel);
  }

  /// <summary>
  /// The reference-selection type arrives as an int and is cast to HRefSelType for the override.
  /// </summary>
  private void SwigDirectorSetReferenceSelectionType(int type) {
    SetReferenceSelectionType((HRefSelType)type);
  }

  private void SwigDirectorUpdateHighlightStyle() {
    UpdateHighlightStyle();
  }

  private bool SwigDirectorGetSubentityFaceSelection() {
    return GetSubentityFaceSelection();
  }

  private void SwigDirectorSetSubentityFaceSelection(bool select) {
    SetSubentityFaceSelection(select);
  }

  private bool SwigDirectorGetSubentityEdgeSelection() {
    return GetSubentityEdgeSelection();
  }

  private void SwigDirectorSetSubentityEdgeSelection(bool select) {
    SetSubentityEdgeSelection(select);
  }

  private bool SwigDirectorGetSubentityVertexSelection() {
    return GetSubentityVertexSelection();
  }

  private void SwigDirectorSetSubentityVertexSelection(bool select) {
    SetSubentityVertexSelection(select);
  }

  private void SwigDirectorSetSelectWillNotify(bool notify) {
    SetSelectWillNotify(notify);
  }

  private bool SwigDirectorGetSelectWillNotify() {
    return GetSelectWillNotify();
  }

  /// <summary>
  /// Parameter signatures used by SwigDerivedClassHasMethod. Array i must match exactly the
  /// parameter list of the overload that delegate slot i wraps. An empty array matches the
  /// parameterless overload of that name.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  /// <summary>
  /// Object and enum parameters are listed by their managed types here, such as HSelectionItem or
  /// HSelectLevel, while the matching delegates use IntPtr and int. Reflection looks at the managed
  /// overloads, while the delegates describe what native code passes.
  /// </summary>
  private static Type[] swigMethodTypes3 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(bool) };
  private static Type[] swigMethodTypes4 = new Type[] { typeof(int), typeof(int), typeof(int[]) };
  private static Type[] swigMethodTypes5 = new Type[] { typeof(HSelectionItem), typeof(bool) };
  private static Type[] swigMethodTypes6 = new Type[] { typeof(HSelectionItem) };
  private static Type[] swigMethodTypes7 = new Type[] { typeof(HShellObject), typeof(int), typeof(int[]), typeof(int), typeof(bool) };
  private static Type[] swigMethodTypes8 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(int), typeof(int[]), typeof(int[]), typeof(int[]), typeof(bool) };
  private static Type[] swigMethodTypes9 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(int), typeof(int[]), typeof(int[]), typeof(int[]) };
  private static Type[] swigMethodTypes10 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(int), typeof(int[]), typeof(int[]) };
  private static Type[] swigMethodTypes11 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(int), typeof(int[]) };
  private static Type[] swigMethodTypes12 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(int) };
  private static Type[] swigMethodTypes13 = new Type[] { typeof(int), typeof(string), typeof(int), typeof(int), typeof(bool) };
  private static Type[] swigMethodTypes14 = new Type[] { typeof(int), typeof(string), typeof(int), typeof(int) };
  private static Type[] swigMethodTypes15 = new Type[] { typeof(int), typeof(bool) };
  private static Type[] swigMethodTypes16 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes17 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(bool) };
  private static Type[] swigMethodTypes18 = new Type[] { typeof(int), typeof(int), typeof(int[]) };
  private static Type[] swigMethodTypes19 = new Type[] { typeof(HSelectionItem), typeof(bool) };
  private static Type[] swigMethodTypes20 = new Type[] { typeof(HSelectionItem) };
  private static Type[] swigMethodTypes21 = new Type[] { typeof(HShellObject), typeof(int), typeof(bool) };
  private static Type[] swigMethodTypes22 = new Type[] { typeof(HShellObject), typeof(int), typeof(int[]), typeof(int), typeof(bool) };
  private static Type[] swigMethodTypes23 = new Type[] { typeof(HShellObject), typeof(int), typeof(int[]), typeof(int) };
  private static Type[] swigMethodTypes24 = new Type[] {  };
  private static Type[] swigMethodTypes25 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes26 = new Type[] {  };
  private static Type[] swigMethodTypes27 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes28 = new Type[] {  };
  private static Type[] swigMethodTypes29 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes30 = new Type[] { typeof(int), typeof(int), typeof(int[]) };
  private static Type[] swigMethodTypes31 = new Type[] { typeof(HSelectionItem) };
  private static Type[] swigMethodTypes32 = new Type[] { typeof(int), typeof(int), typeof(int[]), typeof(int) };
  private static Type[] swigMethodTypes33 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes34 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes35 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes36 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes37 = new Type[] {  };
  private static Type[] swigMethodTypes38 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes39 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes40 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes41 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes42 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes43 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes44 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes45 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes46 = new Type[] { typeof(HPixelRGBA) };
  private static Type[] swigMethodTypes47 = new Type[] { typeof(float) };
  private static Type[] swigMethodTypes48 = new Type[] {  };
  private static Type[] swigMethodTypes49 = new Type[] { typeof(float) };
  private static Type[] swigMethodTypes50 = new Type[] {  };
  private static Type[] swigMethodTypes51 = new Type[] { typeof(uint) };
  private static Type[] swigMethodTypes52 = new Type[] {  };
  private static Type[] swigMethodTypes53 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes54 = new Type[] {  };
  private static Type[] swigMethodTypes55 = new Type[] {  };
  private static Type[] swigMethodTypes56 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes57 = new Type[] {  };
  private static Type[] swigMethodTypes58 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes59 = new Type[] {  };
  /// <summary>
  /// Enum parameters must appear as the enum type, not int, or GetMethod would find no matching
  /// overload.
  /// </summary>
  private static Type[] swigMethodTypes60 = new Type[] { typeof(HSelectLevel) };
  private static Type[] swigMethodTypes61 = new Type[] {  };
  private static Type[] swigMethodTypes62 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes63 = new Type[] {  };
  private static Type[] swigMethodTypes64 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes65 = new Type[] {  };
  private static Type[] swigMethodTypes66 = new Type[] { typeof(HSelectionHighlightMode) };
  private static Type[] swigMethodTypes67 = new Type[] { typeof(float) };
  private static Type[] swigMethodTypes68 = new Type[] {  };
  private static Type[] swigMethodTypes69 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes70 = new Type[] {  };
  private static Type[] swigMethodTypes71 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes72 = new Type[] { typeof(HRefSelType) };
  private static Type[] swigMethodTypes73 = new Type[] {  };
  private static Type[] swigMethodTypes74 = new Type[] {  };
  private static Type[] swigMethodTypes75 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes76 = new Type[] {  };
  private static Type[] swigMethodTypes77 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes78 = new Type[] {  };
  private static Type[] swigMethodTypes79 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes80 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes81 = new Type[] {  };
  /// <summary>
  /// Delegate types, one per slot, describing the call shape native code uses. Objects travel as
  /// IntPtr and enums as int, which the director wrappers above convert.
  /// </summary>
  public delegate void SwigDelegateHSelectionSet_0(bool force_flush);
  public delegate void SwigDelegateHSelectionSet_1();
  public delegate void SwigDelegateHSelectionSet_2();
  /// <summary>
  /// SizeParamIndex=1 ties the array length to num_include_keys when native code calls through this
  /// delegate type.
  /// </summary>
  public delegate void SwigDelegateHSelectionSet_3(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_4(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys);
  /// <summary>
  /// Item-taking callbacks receive IntPtr, and the wrapper builds the managed item object.
  /// </summary>
  public delegate void SwigDelegateHSelectionSet_5(IntPtr new_sel, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_6(IntPtr new_sel);
  public delegate void SwigDelegateHSelectionSet_7(IntPtr oShell, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region, bool emit_message);
  /// <summary>
  /// SizeParamIndex=3 sizes faces, vertex1 and vertex2 from count, matching the SelectSubentity
  /// director wrapper.
  /// </summary>
  public delegate void SwigDelegateHSelectionSet_8(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex1, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex2, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_9(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex1, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex2);
  public delegate void SwigDelegateHSelectionSet_10(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] vertex1);
  public delegate void SwigDelegateHSelectionSet_11(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3)] int[] faces);
  public delegate void SwigDelegateHSelectionSet_12(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int count);
  public delegate void SwigDelegateHSelectionSet_13(int key, string segpath, int include_key, int includer_key, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_14(int key, string segpath, int include_key, int includer_key);
  public delegate void SwigDelegateHSelectionSet_15(int key, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_16(int key);
  public delegate void SwigDelegateHSelectionSet_17(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_18(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys);
  public delegate void SwigDelegateHSelectionSet_19(IntPtr remove_sel, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_20(IntPtr remove_sel);
  public delegate void SwigDelegateHSelectionSet_21(IntPtr oShell, int region, bool emit_messag);
  public delegate void SwigDelegateHSelectionSet_22(IntPtr oShell, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region, bool emit_message);
  public delegate void SwigDelegateHSelectionSet_23(IntPtr oShell, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region);
  /// <summary>
  /// Bool-returning delegate for the HighlightRegionEdges getter callback, slot 24.
  /// </summary>
  public delegate bool SwigDelegateHSelectionSet_24();
  public delegate void SwigDelegateHSelectionSet_25(bool yesno);
  public delegate bool SwigDelegateHSelectionSet_26();
  public delegate void SwigDelegateHSelectionSet_27(bool yesno);
  public delegate void SwigDelegateHSelectionSet_28();
  public delegate bool SwigDelegateHSelectionSet_29(int key);
  public delegate bool SwigDelegateHSelectionSet_30(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys);
  public delegate bool SwigDelegateHSelectionSet_31(IntPtr item);
  public delegate bool SwigDelegateHSelectionSet_32(int key, int num_include_keys, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] int[] include_keys, int region);
  public delegate bool SwigDelegateHSelectionSet_33(int segment_key);
  public delegate void SwigDelegateHSelectionSet_34(IntPtr rgba);
  public delegate void SwigDelegateHSelectionSet_35(bool grayScale);
  public delegate void SwigDelegateHSelectionSet_36(bool allowDisplacement);
  public delegate bool SwigDelegateHSelectionSet_37();
  public delegate void SwigDelegateHSelectionSet_38(IntPtr rgba);
  public delegate void SwigDelegateHSelectionSet_39(IntPtr rgb);
  public delegate void SwigDelegateHSelectionSet_40(IntPtr rgba);
  public delegate void SwigDelegateHSelectionSet_41(IntPtr rgb);
  public delegate void SwigDelegateHSelectionSet_42(IntPtr rgba);
  public delegate void SwigDelegateHSelectionSet_43(IntPtr rgb);
  public delegate void SwigDelegateHSelectionSet_44(IntPtr rgba);
  public delegate void SwigDelegateHSelectionSet_45(IntPtr rgb);
  public delegate void SwigDelegateHSelectionSet_46(IntPtr rgba);
  public delegate void SwigDelegateHSelectionSet_47(float weight);
  public delegate float SwigDelegateHSelectionSet_48();
  public delegate void SwigDelegateHSelectionSet_49(float size);
  public delegate float SwigDelegateHSelectionSet_50();
  /// <summary>
  /// The index is a uint and the result an int, matching GetAt.
  /// </summary>
  public delegate int SwigDelegateHSelectionSet_51(uint index);
  public delegate void SwigDelegateHSelectionSet_52();
  public delegate bool SwigDelegateHSelectionSet_53(bool emit_message);
  public delegate bool SwigDelegateHSelectionSet_54();
  public delegate bool SwigDelegateHSelectionSet_55();
  public delegate void SwigDelegateHSelectionSet_56(bool allow);
  public delegate bool SwigDelegateHSelectionSet_57();
  public delegate void SwigDelegateHSelectionSet_58(bool allow);
  /// <summary>
  /// Enum getters return int across the boundary, and SwigDirectorGetSelectionLevel performs the
  /// cast.
  /// </summary>
  public delegate int SwigDelegateHSelectionSet_59();
  public delegate void SwigDelegateHSelectionSet_60(int level);
  public delegate bool SwigDelegateHSelectionSet_61();
  public delegate void SwigDelegateHSelectionSet_62(bool allow);
  public delegate bool SwigDelegateHSelectionSet_63();
  public delegate void SwigDelegateHSelectionSet_64(bool allow);
  public delegate int SwigDelegateHSelectionSet_65();
  public delegate void SwigDelegateHSelectionSet_66(int m);
  public delegate void SwigDelegateHSelectionSet_67(float trans);
  public delegate int SwigDelegateHSelectionSet_68();
  public delegate bool SwigDelegateHSelectionSet_69(int key);
  public delegate bool SwigDelegateHSelectionSet_70();
  public delegate void SwigDelegateHSelectionSet_71(bool ref_sel);
  public delegate void SwigDelegateHSelectionSet_72(int type);
  public delegate void SwigDelegateHSelectionSet_73();
  public delegate bool SwigDelegateHSelectionSet_74();
  public delegate void SwigDelegateHSelectionSet_75(bool select);
  public delegate bool SwigDelegateHSelectionSet_76();
  public delegate void SwigDelegateHSelectionSet_77(bool select);
  public delegate bool SwigDelegateHSelectionSet_78();
  public delegate void SwigDelegateHSelectionSet_79(bool select);
  public delegate void SwigDelegateHSelectionSet_80(bool notify);
  public delegate bool SwigDelegateHSelectionSet_81();
}
