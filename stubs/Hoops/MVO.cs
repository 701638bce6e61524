// Stands in for the native HOOPS 3D toolkit (not available here): the MVO classes (model, view, camera,
// point, colour, selection items) that ObnoLio and the selection set use. A view renders nothing; it
// keeps its segments (driver window, scene, lights) in the stand-in's segment tree and remembers its camera.
using System;
using System.Runtime.InteropServices;

public class HPoint {
  public float x;
  public float y;
  public float z;

  public HPoint(float x, float y, float z) {
    this.x = x;
    this.y = y;
    this.z = z;
  }

  /// <summary>A managed point has no native object behind it: its handle is a null pointer.</summary>
  public static HandleRef getCPtr(HPoint obj) {
    return new HandleRef(obj, IntPtr.Zero);
  }
}

public class HCamera {
  public HPoint position;
  public HPoint target;
  public HPoint up_vector;
  public float field_width;
  public float field_height;
  public string projection;
}

/// <summary>A model: its own segment under the include library, holding the geometry views show.</summary>
public class HBaseModel : IDisposable {
  private static int modelCount;
  private int modelKey;

  public void Init() {
    if (modelKey == 0)
      modelKey = HCSPINVOKE.CreateSegment("/include library/model_" + System.Threading.Interlocked.Increment(ref modelCount));
  }

  public int GetModelKey() {
    Init();
    return modelKey;
  }

  public void Dispose() {
    if (modelKey != 0)
      HCSPINVOKE.Delete_By_Key(modelKey);
    modelKey = 0;
  }
}

/// <summary>A view onto a model in a window. Nothing is drawn; the driver, scene and lights segments exist.</summary>
public class HBaseView : IDisposable {
  private HandleRef swigCPtr;
  private readonly HBaseModel model;
  private readonly IntPtr windowHandle;
  private string driverPath;
  private int viewKey, sceneKey, lightsKey;
  private HCamera camera = new HCamera();

  public HBaseView(IntPtr cPtr, bool cMemoryOwn) {
    // cMemoryOwn is ignored. A SWIG wrapper records it so that Dispose frees the native view it
    // owns. This view also gets no model, and no window handle beyond IntPtr.Zero.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// alias, driver_type and instance_name are ignored. Init always puts the view under the null
  /// driver, whatever driver type the caller asks for.
  /// </summary>
  public HBaseView(HBaseModel model, string alias, string driver_type, string instance_name, IntPtr window_handle) {
    this.model = model;
    this.windowHandle = window_handle;
  }

  public static HandleRef getCPtr(HBaseView obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public void Init() {
    if (viewKey != 0)
      return;
    driverPath = "/driver/null/window0x" + windowHandle.ToInt64().ToString("x");
    viewKey = HCSPINVOKE.CreateSegment(driverPath);
    sceneKey = HCSPINVOKE.CreateSegment(driverPath + "/scene");
    lightsKey = HCSPINVOKE.CreateSegment(driverPath + "/scene/lights");
  }

  public string GetDriverPath() { Init(); return driverPath; }
  public int GetViewKey() { Init(); return viewKey; }
  public int GetSceneKey() { Init(); return sceneKey; }
  public int GetLightsKey() { Init(); return lightsKey; }

  public void SetCamera(HCamera c) {
    camera = new HCamera {
      position = c.position, target = c.target, up_vector = c.up_vector,
      field_width = c.field_width, field_height = c.field_height, projection = c.projection
    };
  }

  public void GetCamera(HCamera c) {
    c.position = camera.position;
    c.target = camera.target;
    c.up_vector = camera.up_vector;
    c.field_width = camera.field_width;
    c.field_height = camera.field_height;
    c.projection = camera.projection;
  }

  public void SetDynamicHighlighting(bool on) { }
  public void SetDisplayListMode(bool on) { }
  public void RenderFlat() { }
  public void SetWindowColor(HPoint top, HPoint bottom) { }
  public void Update() { }

  public void Dispose() {
    if (viewKey != 0)
      HCSPINVOKE.Delete_By_Key(viewKey);
    viewKey = sceneKey = lightsKey = 0;
  }
}

public class HPixelRGBA {
  private HandleRef swigCPtr;
  public HPixelRGBA(IntPtr cPtr, bool cMemoryOwn) { swigCPtr = new HandleRef(this, cPtr); }
  public static HandleRef getCPtr(HPixelRGBA obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class HShellObject {
  private HandleRef swigCPtr;
  public HShellObject(IntPtr cPtr, bool cMemoryOwn) { swigCPtr = new HandleRef(this, cPtr); }
  public static HandleRef getCPtr(HShellObject obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class HSelectionItem {
  private HandleRef swigCPtr;
  public HSelectionItem(IntPtr cPtr, bool cMemoryOwn) { swigCPtr = new HandleRef(this, cPtr); }
  public static HandleRef getCPtr(HSelectionItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class HSmartSelItem : HSelectionItem {
  public HSmartSelItem(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) { }
}

public class HSubentitySelItem : HSelectionItem {
  public HSubentitySelItem(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) { }
}

public enum HSelectionHighlightMode { }
public enum HSelectLevel { }
public enum HRefSelType { }

public class SWIGTYPE_p_HSelList {
  private HandleRef swigCPtr;
  public SWIGTYPE_p_HSelList(IntPtr cPtr, bool futureUse) { swigCPtr = new HandleRef(this, cPtr); }
  public static HandleRef getCPtr(SWIGTYPE_p_HSelList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_HVHashPShowCache {
  private HandleRef swigCPtr;
  public SWIGTYPE_p_HVHashPShowCache(IntPtr cPtr, bool futureUse) { swigCPtr = new HandleRef(this, cPtr); }
  public static HandleRef getCPtr(SWIGTYPE_p_HVHashPShowCache obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_vhash_s {
  private HandleRef swigCPtr;
  public SWIGTYPE_p_vhash_s(IntPtr cPtr, bool futureUse) { swigCPtr = new HandleRef(this, cPtr); }
  public static HandleRef getCPtr(SWIGTYPE_p_vhash_s obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
