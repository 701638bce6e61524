// Stands in for the native HOOPS 3D toolkit (not available here): its segment database, kept in memory.
// Segments form a tree under "/" (names are case-insensitive; "?Include Library" is "/include library"),
// are opened and closed by name or key on a stack, and hold geometry. Shells keep their points and face
// lists so they can be shown again and written to stream files; other geometry (meshes, polygons, text,
// images, lights) is kept only as a keyed item. Nothing is rendered, so a selection finds nothing.
using System;
using System.Collections.Generic;
using System.Text;
using HOOPS;

internal static partial class HCSPINVOKE {
  internal static readonly object Lock = new object();
  private static readonly StandInSegment root = new StandInSegment("", null);
  private static readonly List<StandInSegment> openSegments = new List<StandInSegment>();
  private static readonly Dictionary<int, object> keys = new Dictionary<int, object>();
  private static readonly List<List<StandInItem>> searches = new List<List<StandInItem>>();
  private static readonly List<int> searchPositions = new List<int>();
  private static int lastKey;

  static HCSPINVOKE() {
    Register(root);
  }

  private static int NewKey() {
    return --lastKey;
  }

  private static void Register(StandInSegment segment) {
    segment.Key = NewKey();
    keys[segment.Key] = segment;
  }

  internal static StandInSegment Current {
    get { return openSegments.Count > 0 ? openSegments[openSegments.Count - 1] : root; }
  }

  /// <summary>Finds the segment a name or path names, from the open segment, creating missing ones when asked.</summary>
  private static StandInSegment Resolve(string name, bool create) {
    string path = name.Trim().ToLowerInvariant();
    StandInSegment segment = Current;
    if (path.StartsWith("?include library")) {
      path = "/include library" + path.Substring("?include library".Length);
    }
    if (path.StartsWith("/"))
      segment = root;
    foreach (string part in path.Split('/')) {
      string p = part.Trim();
      if (p.Length == 0 || p == ".")
        continue;
      if (p == "..") {
        segment = segment.Parent ?? segment;
        continue;
      }
      if (!create && segment.Children.Find(c => c.Name == p) == null)
        return null;
      segment = Subsegment(segment, p);
    }
    return segment;
  }

  internal static int CreateSegment(string path) {
    lock (Lock) {
      return Resolve(path, true).Key;
    }
  }

  private static void Unregister(StandInSegment segment) {
    keys.Remove(segment.Key);
    foreach (StandInItem item in segment.Items)
      keys.Remove(item.Key);
    foreach (StandInSegment child in segment.Children)
      Unregister(child);
  }

  private static void Remove(StandInSegment segment) {
    if (segment == null || segment == root)
      return;
    segment.Parent.Children.Remove(segment);
    Unregister(segment);
  }

  private static int AddItem(string type, object data) {
    StandInItem item = new StandInItem(type, data, Current);
    item.Key = NewKey();
    keys[item.Key] = item;
    Current.Items.Add(item);
    return item.Key;
  }

  internal static void AddShell(StandInSegment segment, float[] points, int[] faces) {
    lock (Lock) {
      StandInItem item = new StandInItem("shell", new StandInShell(points, faces), segment);
      item.Key = NewKey();
      keys[item.Key] = item;
      segment.Items.Add(item);
    }
  }

  internal static StandInSegment Subsegment(StandInSegment parent, string name) {
    lock (Lock) {
      StandInSegment child = parent.Children.Find(c => c.Name == name);
      if (child == null) {
        child = new StandInSegment(name, parent);
        Register(child);
        parent.Children.Add(child);
      }
      return child;
    }
  }

  internal static StandInSegment SegmentByKey(int key) {
    lock (Lock) {
      object found;
      keys.TryGetValue(key, out found);
      return found as StandInSegment;
    }
  }

  public static void Open_Segment(string arg0) {
    lock (Lock) {
      openSegments.Add(Resolve(arg0, true));
    }
  }

  public static int KOpen_Segment(string arg0) {
    lock (Lock) {
      StandInSegment segment = Resolve(arg0, true);
      openSegments.Add(segment);
      return segment.Key;
    }
  }

  /// <summary>
  /// A key that names no segment (unknown, or the key of a geometry item) is ignored and nothing is
  /// pushed, so a later Close_Segment closes whatever segment was opened before; HOOPS reports an
  /// error for such a key.
  /// </summary>
  public static void Open_Segment_By_Key(int arg0) {
    lock (Lock) {
      StandInSegment segment = SegmentByKey(arg0);
      if (segment != null)
        openSegments.Add(segment);
    }
  }

  /// <summary>
  /// With no segment open this does nothing; HOOPS reports an error when a close has no matching
  /// open.
  /// </summary>
  public static void Close_Segment() {
    lock (Lock) {
      if (openSegments.Count > 0)
        openSegments.RemoveAt(openSegments.Count - 1);
    }
  }

  public static void Delete_Segment(string arg0) {
    lock (Lock) {
      Remove(Resolve(arg0, false));
    }
  }

  public static void Delete_By_Key(int arg0) {
    lock (Lock) {
      object found;
      if (!keys.TryGetValue(arg0, out found))
        return;
      StandInItem item = found as StandInItem;
      if (item != null) {
        item.Owner.Items.Remove(item);
        keys.Remove(item.Key);
      } else {
        Remove((StandInSegment)found);
      }
    }
  }

  /// <summary>Empties a segment: its geometry and its subsegments go, the segment stays.</summary>
  public static void Flush_By_Key(int arg0) {
    lock (Lock) {
      StandInSegment segment = SegmentByKey(arg0);
      if (segment == null)
        return;
      foreach (StandInItem item in segment.Items)
        keys.Remove(item.Key);
      foreach (StandInSegment child in segment.Children)
        Unregister(child);
      segment.Items.Clear();
      segment.Children.Clear();
    }
  }

  /// <summary>
  /// Starts a search over a segment's contents: "..." (or "name/...") takes the segment and everything
  /// below it, another name just that segment. The filter lists the types wanted ("shell", "segment",
  /// "geometry", "everything").
  /// </summary>
  public static void Begin_Contents_Search(string arg0, string arg1) {
    lock (Lock) {
      string spec = (arg0 ?? ".").Trim();
      bool deep = spec.EndsWith("...");
      if (deep)
        spec = spec.Substring(0, spec.Length - 3);
      StandInSegment start = Resolve(spec, false);
      List<string> types = new List<string>();
      foreach (string t in (arg1 ?? "everything").ToLowerInvariant().Split(','))
        types.Add(t.Trim());
      List<StandInItem> found = new List<StandInItem>();
      if (start != null)
        Collect(start, deep, types, found);
      searches.Add(found);
      searchPositions.Add(0);
    }
  }

  /// <summary>Ends the latest search, so Find_Contents goes on with the one begun before it.</summary>
  public static void End_Contents_Search() {
    lock (Lock) {
      if (searches.Count == 0)
        return;
      searches.RemoveAt(searches.Count - 1);
      searchPositions.RemoveAt(searchPositions.Count - 1);
    }
  }

  private static bool Wanted(List<string> types, string type) {
    return types.Contains(type) || types.Contains("everything")
        || (type == "segment" ? types.Contains("segments") : types.Contains("geometry"));
  }

  private static void Collect(StandInSegment segment, bool deep, List<string> types, List<StandInItem> found) {
    foreach (StandInItem item in segment.Items)
      if (Wanted(types, item.Type))
        found.Add(item);
    foreach (StandInSegment child in segment.Children) {
      if (Wanted(types, "segment"))
        found.Add(new StandInItem("segment", null, segment) { Key = child.Key });
      if (deep)
        Collect(child, true, types, found);
    }
  }

  public static void Show_Contents_Count(out int arg0) {
    lock (Lock) {
      // The number of items the latest search found, however many have been fetched.
      arg0 = searches.Count > 0 ? searches[searches.Count - 1].Count : 0;
    }
  }

  /// <summary>Gives the next item of the latest search: its type and key; false when none is left.</summary>
  public static bool Find_Contents(StringBuilder arg0, ref int arg1) {
    lock (Lock) {
      int last = searches.Count - 1;
      if (last < 0 || searchPositions[last] >= searches[last].Count)
        return false;
      StandInItem item = searches[last][searchPositions[last]++];
      if (arg0 != null) {
        arg0.Length = 0;
        arg0.Append(item.Type);
      }
      arg1 = item.Key;
      return true;
    }
  }

  public static void Insert_Shell(int arg0, float[] arg1, int arg2, int[] arg3) {
    KInsert_Shell(arg0, arg1, arg2, arg3);
  }

  public static int KInsert_Shell(int arg0, float[] arg1, int arg2, int[] arg3) {
    lock (Lock) {
      float[] points = new float[3 * arg0];
      Array.Copy(arg1, points, points.Length);
      int[] faces = new int[arg2];
      Array.Copy(arg3, faces, faces.Length);
      return AddItem("shell", new StandInShell(points, faces));
    }
  }

  private static StandInShell ShellByKey(int key) {
    object found;
    keys.TryGetValue(key, out found);
    StandInItem item = found as StandInItem;
    return item == null ? null : item.Data as StandInShell;
  }

  public static void Show_Shell_Size(int arg0, out int arg1, out int arg2) {
    lock (Lock) {
      StandInShell shell = ShellByKey(arg0);
      arg1 = shell == null ? 0 : shell.Points.Length / 3;
      arg2 = shell == null ? 0 : shell.Faces.Length;
    }
  }

  public static void Show_Shell(int arg0, out int arg1, float[] arg2, out int arg3, int[] arg4) {
    lock (Lock) {
      StandInShell shell = ShellByKey(arg0);
      arg1 = shell == null ? 0 : shell.Points.Length / 3;
      arg3 = shell == null ? 0 : shell.Faces.Length;
      if (shell == null)
        return;
      if (arg2 != null)
        Array.Copy(shell.Points, arg2, shell.Points.Length);
      if (arg4 != null)
        Array.Copy(shell.Faces, arg4, shell.Faces.Length);
    }
  }

  /// <summary>
  /// The stand-in does not reduce shells: the output is the input shell, with every point and face
  /// mapped to itself.
  /// </summary>
  public static void Compute_Optimized_Shell(int arg0, float[] arg1, float[] arg2, int arg3, int[] arg4, string arg5, ref int arg6, float[] arg7, ref int arg8, int[] arg9, int[] arg10, int[] arg11) {
    arg6 = arg0;
    Array.Copy(arg1, arg7, 3 * arg0);
    arg8 = arg3;
    Array.Copy(arg4, arg9, arg3);
    if (arg10 != null)
      for (int i = 0; i < arg10.Length && i < arg0; i++)
        arg10[i] = i;
    if (arg11 != null)
      for (int i = 0; i < arg11.Length; i++)
        arg11[i] = i;
  }

  public static void Insert_Mesh(int arg0, int arg1, float[] arg2) {
    KInsert_Mesh(arg0, arg1, arg2);
  }

  /// <summary>
  /// The row and column counts and the points are thrown away, so Show_Mesh and Show_Mesh_Size in
  /// HCSPINVOKE.cs give zeros for this key, while HOOPS gives back the mesh that was inserted.
  /// </summary>
  public static int KInsert_Mesh(int arg0, int arg1, float[] arg2) {
    lock (Lock) {
      return AddItem("mesh", null);
    }
  }

  public static void Insert_Polygon(int arg0, float[] arg1) {
    lock (Lock) {
      AddItem("polygon", null);
    }
  }

  /// <summary>
  /// The string is kept as the item's data, but Show_Text in HCSPINVOKE.cs never reads it, unlike
  /// HOOPS, which returns the text and its position.
  /// </summary>
  public static void Insert_Text(double arg0, double arg1, double arg2, string arg3) {
    lock (Lock) {
      AddItem("text", arg3);
    }
  }

  public static void Insert_Image(double arg0, double arg1, double arg2, string arg3, int arg4, int arg5, byte[] arg6) {
    lock (Lock) {
      AddItem("image", null);
    }
  }

  public static void Insert_Distant_Light(double arg0, double arg1, double arg2) {
    lock (Lock) {
      AddItem("distant light", null);
    }
  }

  /// <summary>Nothing is drawn, so no selection ever hits anything.</summary>
  public static int Compute_Selection(string arg0, string arg1, string arg2, double arg3, double arg4) {
    return 0;
  }

  public static void MSet_Vertex_Parameters(int arg0, int arg1, int arg2, int arg3, float[] arg4) { }
  public static void Define_Local_Texture(string arg0, string arg1) { }
  /// <summary>
  /// Attribute setters ignore their arguments and store nothing, so the matching Show_ calls give
  /// empty buffers or zeros; HOOPS sets the attribute on the open segment.
  /// </summary>
  public static void Set_Color(string arg0) { }
  public static void Set_Color_By_Value(string arg0, string arg1, double arg2, double arg3, double arg4) { }
  public static void Set_Visibility(string arg0) { }
  public static void Set_Text_Font(string arg0) { }
  public static void Set_Handedness(string arg0) { }
  public static void Set_Heuristics(string arg0) { }
  public static void Set_Rendering_Options(string arg0) { }
  public static void Set_Driver_Options(string arg0) { }
  public static void Define_System_Options(string arg0) { }
  /// <summary>
  /// The transform is dropped; HOOPS composes it into the open segment's modelling matrix.
  /// </summary>
  public static void Rotate_Object(double arg0, double arg1, double arg2) { }
  public static void Translate_Object(double arg0, double arg1, double arg2) { }
  public static void Control_Update_By_Key(int arg0, string arg1) { }
}

namespace HOOPS {
  internal class StandInSegment {
    public readonly string Name;
    public readonly StandInSegment Parent;
    public readonly List<StandInSegment> Children = new List<StandInSegment>();
    public readonly List<StandInItem> Items = new List<StandInItem>();
    public int Key;

    public StandInSegment(string name, StandInSegment parent) {
      Name = name;
      Parent = parent;
    }
  }

  internal class StandInItem {
    public readonly string Type;
    public readonly object Data;
    public readonly StandInSegment Owner;
    public int Key;

    public StandInItem(string type, object data, StandInSegment owner) {
      Type = type;
      Data = data;
      Owner = owner;
    }
  }

  internal class StandInShell {
    public readonly float[] Points;
    public readonly int[] Faces;

    public StandInShell(float[] points, int[] faces) {
      Points = points;
      Faces = faces;
    }
  }
}
