public partial class HCS {

  /// <summary>
  /// Passes its out parameter straight to the HCSPINVOKE method of the same name, so the value the
  /// caller gets is whatever that call assigns. Like every wrapper in this file, it has no checks,
  /// caching or state of its own, and any exception from HCSPINVOKE reaches the caller unchanged.
  /// </summary>
  public static void Show_Net_User_Index_Count(out int arg0) {
    HCSPINVOKE.Show_Net_User_Index_Count(out arg0);
  }

  /// <summary>
  /// The byte array is not allocated, cleared or resized here; the exact array the caller passes
  /// goes to HCSPINVOKE. Any length that arg2 needs is therefore the caller's job, next to the two
  /// out ints that come back.
  /// </summary>
  public static void Show_Net_User_Indices(out int arg0, out int arg1, byte[] arg2) {
    HCSPINVOKE.Show_Net_User_Indices(out arg0, out arg1, arg2);
  }

  /// <summary>
  /// Nothing in this wrapper ties this out length to the StringBuilder later passed to
  /// Show_Net_User_Options. If that buffer is meant to be sized from this value, the caller has to
  /// make this call first and set the capacity itself.
  /// </summary>
  public static void Show_Net_User_Opt_Length(out int arg0) {
    HCSPINVOKE.Show_Net_User_Opt_Length(out arg0);
  }

  /// <summary>
  /// The StringBuilder is a reference type, so HCSPINVOKE gets the caller's own instance rather
  /// than a fresh one. The wrapper neither clears it nor sets its capacity, so any existing content
  /// or capacity is exactly what the callee sees.
  /// </summary>
  public static void Show_Net_User_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_User_Options(arg0);
  }

  public static void Show_Net_User_Value(out int arg0) {
    HCSPINVOKE.Show_Net_User_Value(out arg0);
  }

  /// <summary>
  /// This has the same single-StringBuilder shape as Show_Variable_Edge_Weight near the end of the
  /// file. The two differ only in which HCSPINVOKE entry they forward to, so a change to one
  /// wrapper's parameters does not carry over to the other.
  /// </summary>
  public static void Show_Net_Var_Edge_Weight(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Var_Edge_Weight(arg0);
  }

  public static void Show_Net_Var_Line_Weight(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Var_Line_Weight(arg0);
  }

  public static void Show_Net_Var_Marker_Size(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Var_Marker_Size(arg0);
  }

  public static void Show_Net_Visibility(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Visibility(arg0);
  }

  /// <summary>
  /// The four out floats are assigned by HCSPINVOKE in the order given. The wrapper does not
  /// reorder or check them, so which float is which depends entirely on the callee.
  /// </summary>
  public static void Show_Net_Window(out float arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Net_Window(out arg0, out arg1, out arg2, out arg3);
  }

  public static void Show_Net_Window_Frame(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Window_Frame(arg0);
  }

  public static void Show_Net_Window_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Window_Pattern(arg0);
  }

  /// <summary>
  /// The three out floats come straight from HCSPINVOKE. If that call throws, the exception leaves
  /// this method and the caller's variables never receive values from it.
  /// </summary>
  public static void Show_Normal(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Normal(out arg0, out arg1, out arg2);
  }

  /// <summary>
  /// The string arg0 is input only, and the StringBuilder arg1 is the buffer handed on for output.
  /// Both reach HCSPINVOKE unchanged.
  /// </summary>
  public static void Show_One_Callback(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Callback(arg0, arg1);
  }

  /// <summary>
  /// This has the same parameters as Show_One_Callback plus a caller-owned byte array, which is
  /// passed on by reference without being copied or sized here.
  /// </summary>
  public static void Show_One_Callback_With_Data(string arg0, System.Text.StringBuilder arg1, byte[] arg2) {
    HCSPINVOKE.Show_One_Callback_With_Data(arg0, arg1, arg2);
  }

  /// <summary>
  /// The two leading ints and the string are forwarded as given, with no range check on arg0 or
  /// arg1, so whatever limits they have are enforced only by the callee.
  /// </summary>
  public static void Show_One_Character_Attribute(int arg0, int arg1, string arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.Show_One_Character_Attribute(arg0, arg1, arg2, arg3);
  }

  public static void Show_One_Color(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Color(arg0, arg1);
  }

  /// <summary>
  /// Unlike Show_One_Color, the result comes back as an out int rather than into a StringBuilder.
  /// The string goes in unchanged.
  /// </summary>
  public static void Show_One_Color_By_Index(string arg0, out int arg1) {
    HCSPINVOKE.Show_One_Color_By_Index(arg0, out arg1);
  }

  /// <summary>
  /// This is the keyed form of Show_One_Color: a leading int is added before the same string and
  /// StringBuilder pair, and the int is forwarded without validation.
  /// </summary>
  public static void Show_One_Color_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_One_Color_By_Key(arg0, arg1, arg2);
  }

  /// <summary>
  /// This combines a StringBuilder buffer with three out floats. Together with
  /// Show_One_Color_Map_By_Value and the two net By_Value/By_V variants, it has the same trailing
  /// pattern of StringBuilder followed by three out floats.
  /// </summary>
  public static void Show_One_Color_By_Value(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_One_Color_By_Value(arg0, arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_One_Color_Map(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Color_Map(arg0, arg1);
  }

  /// <summary>
  /// This has the same trailing StringBuilder and three out floats as Show_One_Color_By_Value, but
  /// the leading argument is an int instead of a string.
  /// </summary>
  public static void Show_One_Color_Map_By_Value(int arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_One_Color_Map_By_Value(arg0, arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_One_Condition(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Condition(arg0, arg1);
  }

  public static void Show_One_Driver_Option(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Driver_Option(arg0, arg1);
  }

  public static void Show_One_Heuristic(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Heuristic(arg0, arg1);
  }

  public static void Show_One_Metafile(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Metafile(arg0, arg1);
  }

  public static void Show_One_Net_Callback(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Callback(arg0, arg1);
  }

  /// <summary>
  /// Its parameter list (string, StringBuilder, byte[]) matches Show_One_Callback_With_Data
  /// exactly. Only the HCSPINVOKE target differs.
  /// </summary>
  public static void Show_One_Net_Callback_WD(string arg0, System.Text.StringBuilder arg1, byte[] arg2) {
    HCSPINVOKE.Show_One_Net_Callback_WD(arg0, arg1, arg2);
  }

  public static void Show_One_Net_Color(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Color(arg0, arg1);
  }

  public static void Show_One_Net_Color_By_Index(string arg0, out int arg1) {
    HCSPINVOKE.Show_One_Net_Color_By_Index(arg0, out arg1);
  }

  public static void Show_One_Net_Color_By_Value(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_One_Net_Color_By_Value(arg0, arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_One_Net_Color_Map(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Color_Map(arg0, arg1);
  }

  /// <summary>
  /// Its signature is identical to Show_One_Color_Map_By_Value; only the forwarded entry point
  /// changes.
  /// </summary>
  public static void Show_One_Net_Color_Map_By_V(int arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_One_Net_Color_Map_By_V(arg0, arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_One_Net_Condition(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Condition(arg0, arg1);
  }

  public static void Show_One_Net_Driver_Option(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Driver_Option(arg0, arg1);
  }

  public static void Show_One_Net_Heuristic(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Heuristic(arg0, arg1);
  }

  public static void Show_One_Net_Metafile(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Metafile(arg0, arg1);
  }

  public static void Show_One_Net_Rendering_Optio(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Rendering_Optio(arg0, arg1);
  }

  public static void Show_One_Net_Selectability(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Selectability(arg0, arg1);
  }

  public static void Show_One_Net_Text_Font(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Text_Font(arg0, arg1);
  }

  /// <summary>
  /// This is the only net lookup here that takes two input strings before the output buffer. Both
  /// strings are passed in the order given.
  /// </summary>
  public static void Show_One_Net_Texture(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_One_Net_Texture(arg0, arg1, arg2);
  }

  /// <summary>
  /// The option is given as a byte array rather than a string, and the array is forwarded as is.
  /// The out int comes back from HCSPINVOKE.
  /// </summary>
  public static void Show_One_Net_Uni_Opt_Len(byte[] arg0, out int arg1) {
    HCSPINVOKE.Show_One_Net_Uni_Opt_Len(arg0, out arg1);
  }

  /// <summary>
  /// Both arguments are byte arrays that the caller supplies. The wrapper does not tell input from
  /// output or size either one, so any length that arg1 needs must be arranged before the call, for
  /// example from Show_One_Net_Uni_Opt_Len.
  /// </summary>
  public static void Show_One_Net_Unicode_Option(byte[] arg0, byte[] arg1) {
    HCSPINVOKE.Show_One_Net_Unicode_Option(arg0, arg1);
  }

  /// <summary>
  /// The int from HCSPINVOKE is returned unchanged. arg2 is passed on as given, separately from
  /// arg1.Length, so keeping the two consistent is up to the caller.
  /// </summary>
  public static int Show_One_Net_User_Data(int arg0, byte[] arg1, int arg2) {
    int result = HCSPINVOKE.Show_One_Net_User_Data(arg0, arg1, arg2);
    return result;
  }

  /// <summary>
  /// The bool from HCSPINVOKE is returned as is. C# treats arg1 as assigned after any normal
  /// return, whichever way the bool comes out, so a caller should look at the result before relying
  /// on arg1.
  /// </summary>
  public static bool Show_One_Net_User_Index(int arg0, out int arg1) {
    bool result = HCSPINVOKE.Show_One_Net_User_Index(arg0, out arg1);
    return result;
  }

  /// <summary>
  /// The string goes in and the out int comes back. No link to the buffer given to
  /// Show_One_Net_User_Option is made here.
  /// </summary>
  public static void Show_One_Net_User_Opt_Len(string arg0, out int arg1) {
    HCSPINVOKE.Show_One_Net_User_Opt_Len(arg0, out arg1);
  }

  public static void Show_One_Net_User_Option(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_User_Option(arg0, arg1);
  }

  public static void Show_One_Net_Visibility(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Net_Visibility(arg0, arg1);
  }

  /// <summary>
  /// Like the other By_K and By_Key wrappers, a leading int is added in front of the same string
  /// and StringBuilder parameters as the unkeyed form, and it is forwarded without checks.
  /// </summary>
  public static void Show_One_Rendering_Opt_By_K(int arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_One_Rendering_Opt_By_K(arg0, arg1, arg2);
  }

  public static void Show_One_Rendering_Option(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Rendering_Option(arg0, arg1);
  }

  public static void Show_One_Selectability(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Selectability(arg0, arg1);
  }

  public static void Show_One_Selectability_By_K(int arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_One_Selectability_By_K(arg0, arg1, arg2);
  }

  public static void Show_One_System_Option(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_System_Option(arg0, arg1);
  }

  public static void Show_One_Text_Font(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Text_Font(arg0, arg1);
  }

  public static void Show_One_Text_Font_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_One_Text_Font_By_Key(arg0, arg1, arg2);
  }

  /// <summary>
  /// This mirrors Show_One_Net_Uni_Opt_Len: a byte array goes in and an out int comes back.
  /// </summary>
  public static void Show_One_Uni_Option_Length(byte[] arg0, out int arg1) {
    HCSPINVOKE.Show_One_Uni_Option_Length(arg0, out arg1);
  }

  public static void Show_One_Unicode_Option(byte[] arg0, byte[] arg1) {
    HCSPINVOKE.Show_One_Unicode_Option(arg0, arg1);
  }

  /// <summary>
  /// This returns HCSPINVOKE's int unchanged. As in Show_One_Net_User_Data, the trailing int arg2
  /// is forwarded alongside the byte array without being compared to its length.
  /// </summary>
  public static int Show_One_User_Data(int arg0, byte[] arg1, int arg2) {
    int result = HCSPINVOKE.Show_One_User_Data(arg0, arg1, arg2);
    return result;
  }

  /// <summary>
  /// This is the keyed form of Show_One_User_Data. The leading int is added and the remaining three
  /// arguments move one position to the right.
  /// </summary>
  public static int Show_One_User_Data_By_Key(int arg0, int arg1, byte[] arg2, int arg3) {
    int result = HCSPINVOKE.Show_One_User_Data_By_Key(arg0, arg1, arg2, arg3);
    return result;
  }

  /// <summary>
  /// Same contract as Show_One_Net_User_Index: the bool result is passed through, and the out int
  /// counts as assigned whatever the bool's value.
  /// </summary>
  public static bool Show_One_User_Index(int arg0, out int arg1) {
    bool result = HCSPINVOKE.Show_One_User_Index(arg0, out arg1);
    return result;
  }

  public static void Show_One_User_Option(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_User_Option(arg0, arg1);
  }

  public static void Show_One_User_Option_Length(string arg0, out int arg1) {
    HCSPINVOKE.Show_One_User_Option_Length(arg0, out arg1);
  }

  public static void Show_One_Visibility(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_One_Visibility(arg0, arg1);
  }

  public static void Show_One_Visibility_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_One_Visibility_By_Key(arg0, arg1, arg2);
  }

  public static void Show_Open_Item_Count(out int arg0) {
    HCSPINVOKE.Show_Open_Item_Count(out arg0);
  }

  public static void Show_Open_Segment_Count(out int arg0) {
    HCSPINVOKE.Show_Open_Segment_Count(out arg0);
  }

  /// <summary>
  /// Two strings and three ints go in, and three out ints come back. All eight arguments are
  /// forwarded in the order given, with no conversion in between.
  /// </summary>
  public static void Show_Optimized_Mapping(string arg0, string arg1, int arg2, int arg3, int arg4, out int arg5, out int arg6, out int arg7) {
    HCSPINVOKE.Show_Optimized_Mapping(arg0, arg1, arg2, arg3, arg4, out arg5, out arg6, out arg7);
  }

  public static void Show_Owner(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Owner(arg0, arg1);
  }

  public static void Show_Owner_By_Key(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Owner_By_Key(arg0, arg1);
  }

  /// <summary>
  /// The float array is caller-owned and is passed on without sizing. Show_Parameter_Size returns
  /// an out int through the same pattern, and the two are not linked here.
  /// </summary>
  public static void Show_Parameter(out int arg0, float[] arg1) {
    HCSPINVOKE.Show_Parameter(out arg0, arg1);
  }

  public static void Show_Parameter_Size(out int arg0) {
    HCSPINVOKE.Show_Parameter_Size(out arg0);
  }

  /// <summary>
  /// Five int arguments and a byte buffer are forwarded in order. No arithmetic on the ints happens
  /// here, so any needed buffer size has to be worked out by the caller.
  /// </summary>
  public static void Show_Partial_Image(int arg0, int arg1, int arg2, int arg3, int arg4, byte[] arg5) {
    HCSPINVOKE.Show_Partial_Image(arg0, arg1, arg2, arg3, arg4, arg5);
  }

  /// <summary>
  /// This has the same five-int layout as Show_Partial_Image, but the output buffer is a float
  /// array instead of bytes.
  /// </summary>
  public static void Show_Partial_Mesh(int arg0, int arg1, int arg2, int arg3, int arg4, float[] arg5) {
    HCSPINVOKE.Show_Partial_Mesh(arg0, arg1, arg2, arg3, arg4, arg5);
  }

  /// <summary>
  /// This matches Show_Partial_Image argument for argument. Only the HCSPINVOKE target differs.
  /// </summary>
  public static void Show_Partial_Pixel_Array(int arg0, int arg1, int arg2, int arg3, int arg4, byte[] arg5) {
    HCSPINVOKE.Show_Partial_Pixel_Array(arg0, arg1, arg2, arg3, arg4, arg5);
  }

  public static void Show_Partial_Polygon(int arg0, int arg1, int arg2, float[] arg3) {
    HCSPINVOKE.Show_Partial_Polygon(arg0, arg1, arg2, arg3);
  }

  public static void Show_Partial_Polyline(int arg0, int arg1, int arg2, float[] arg3) {
    HCSPINVOKE.Show_Partial_Polyline(arg0, arg1, arg2, arg3);
  }

  /// <summary>
  /// The first three ints match those of Show_Partial_Shell_Size. The float and int arrays are both
  /// passed by reference, with no sizing, and arg6 is the only out value.
  /// </summary>
  public static void Show_Partial_Shell(int arg0, int arg1, int arg2, float[] arg3, int arg4, int arg5, out int arg6, int[] arg7) {
    HCSPINVOKE.Show_Partial_Shell(arg0, arg1, arg2, arg3, arg4, arg5, out arg6, arg7);
  }

  /// <summary>
  /// This takes the same first three ints as Show_Partial_Shell and returns a single out int.
  /// </summary>
  public static void Show_Partial_Shell_Size(int arg0, int arg1, int arg2, out int arg3) {
    HCSPINVOKE.Show_Partial_Shell_Size(arg0, arg1, arg2, out arg3);
  }

  public static void Show_Pathname_Expansion(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Pathname_Expansion(arg0, arg1);
  }

  /// <summary>
  /// The out parameters arg1 through arg5 have exactly the types of Show_Pixel_Array_Size's outs.
  /// This call adds only the trailing byte array, which the caller must provide.
  /// </summary>
  public static void Show_Pixel_Array(int arg0, out float arg1, out float arg2, out float arg3, out int arg4, out int arg5, byte[] arg6) {
    HCSPINVOKE.Show_Pixel_Array(arg0, out arg1, out arg2, out arg3, out arg4, out arg5, arg6);
  }

  public static void Show_Pixel_Array_Size(int arg0, out float arg1, out float arg2, out float arg3, out int arg4, out int arg5) {
    HCSPINVOKE.Show_Pixel_Array_Size(arg0, out arg1, out arg2, out arg3, out arg4, out arg5);
  }

  /// <summary>
  /// Two out ints come interleaved with two float arrays, followed by a StringBuilder.
  /// Show_PolyCylinder_Counts returns the two out ints and the StringBuilder without the arrays.
  /// </summary>
  public static void Show_PolyCylinder(int arg0, out int arg1, float[] arg2, out int arg3, float[] arg4, System.Text.StringBuilder arg5) {
    HCSPINVOKE.Show_PolyCylinder(arg0, out arg1, arg2, out arg3, arg4, arg5);
  }

  public static void Show_PolyCylinder_Counts(int arg0, out int arg1, out int arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.Show_PolyCylinder_Counts(arg0, out arg1, out arg2, arg3);
  }

  /// <summary>
  /// The out int and the caller's float array are forwarded together. Show_Polygon_Count gives an
  /// out int through the same keyed form, without the array.
  /// </summary>
  public static void Show_Polygon(int arg0, out int arg1, float[] arg2) {
    HCSPINVOKE.Show_Polygon(arg0, out arg1, arg2);
  }

  public static void Show_Polygon_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Polygon_Count(arg0, out arg1);
  }

  /// <summary>
  /// This has the same shape as Show_Polygon, with a matching Show_Polyline_Count wrapper just
  /// below.
  /// </summary>
  public static void Show_Polyline(int arg0, out int arg1, float[] arg2) {
    HCSPINVOKE.Show_Polyline(arg0, out arg1, arg2);
  }

  public static void Show_Polyline_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Polyline_Count(arg0, out arg1);
  }

  public static void Show_Priority(int arg0, out int arg1) {
    HCSPINVOKE.Show_Priority(arg0, out arg1);
  }

  /// <summary>
  /// The key goes in and two out ints come back. No ordering between arg1 and arg2 is checked here.
  /// </summary>
  public static void Show_Priority_Range(int arg0, out int arg1, out int arg2) {
    HCSPINVOKE.Show_Priority_Range(arg0, out arg1, out arg2);
  }

  public static void Show_Reference_Geometry_Filt(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Reference_Geometry_Filt(arg0, arg1);
  }

  /// <summary>
  /// This has the same keyed shape as Show_Priority_Range. Show_Reference_Keys_Count below returns
  /// a single out int for the same key type.
  /// </summary>
  public static void Show_Reference_Keys(int arg0, out int arg1, out int arg2) {
    HCSPINVOKE.Show_Reference_Keys(arg0, out arg1, out arg2);
  }

  public static void Show_Reference_Keys_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Reference_Keys_Count(arg0, out arg1);
  }

  public static void Show_Region(out int arg0) {
    HCSPINVOKE.Show_Region(out arg0);
  }

  public static void Show_Region_Range(int arg0, out int arg1, out int arg2) {
    HCSPINVOKE.Show_Region_Range(arg0, out arg1, out arg2);
  }

  public static void Show_Rendering_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Rendering_Options(arg0);
  }

  public static void Show_Rendering_Options_By_K(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Rendering_Options_By_K(arg0, arg1);
  }

  public static void Show_Segment(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Segment(arg0, arg1);
  }

  public static void Show_Segment_Count(out int arg0) {
    HCSPINVOKE.Show_Segment_Count(out arg0);
  }

  public static void Show_Selectability(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Selectability(arg0);
  }

  public static void Show_Selectability_By_Key(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Selectability_By_Key(arg0, arg1);
  }

  public static void Show_Selection(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Selection(arg0);
  }

  /// <summary>
  /// Four out ints are assigned by HCSPINVOKE. Callers get them in the order declared.
  /// </summary>
  public static void Show_Selection_Element(out int arg0, out int arg1, out int arg2, out int arg3) {
    HCSPINVOKE.Show_Selection_Element(out arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// The two out ints come first, in the same positions as Show_Selection_Elements_Coun's two outs.
  /// The three int arrays after them are caller-owned and are not sized here.
  /// </summary>
  public static void Show_Selection_Elements(out int arg0, out int arg1, int[] arg2, int[] arg3, int[] arg4) {
    HCSPINVOKE.Show_Selection_Elements(out arg0, out arg1, arg2, arg3, arg4);
  }

  public static void Show_Selection_Elements_Coun(out int arg0, out int arg1) {
    HCSPINVOKE.Show_Selection_Elements_Coun(out arg0, out arg1);
  }

  public static void Show_Selection_Item(out int arg0, out int arg1, out int arg2) {
    HCSPINVOKE.Show_Selection_Item(out arg0, out arg1, out arg2);
  }

  /// <summary>
  /// This returns an out count together with a caller-owned int array. Show_Selection_Keys_Count
  /// provides an out int of its own, and the wrapper does not link the two.
  /// </summary>
  public static void Show_Selection_Keys(out int arg0, int[] arg1) {
    HCSPINVOKE.Show_Selection_Keys(out arg0, arg1);
  }

  public static void Show_Selection_Keys_Count(out int arg0) {
    HCSPINVOKE.Show_Selection_Keys_Count(out arg0);
  }

  /// <summary>
  /// Five out floats are assigned in declared order. Show_Selection_Position below returns six.
  /// </summary>
  public static void Show_Selection_Location(out float arg0, out float arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_Selection_Location(out arg0, out arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_Selection_Original_Key(out int arg0) {
    HCSPINVOKE.Show_Selection_Original_Key(out arg0);
  }

  public static void Show_Selection_Original_Keys(out int arg0, int[] arg1) {
    HCSPINVOKE.Show_Selection_Original_Keys(out arg0, arg1);
  }

  public static void Show_Selection_Pathname(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Selection_Pathname(arg0);
  }

  public static void Show_Selection_Position(out float arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.Show_Selection_Position(out arg0, out arg1, out arg2, out arg3, out arg4, out arg5);
  }

  /// <summary>
  /// Three separate StringBuilders are passed by reference, each keeping whatever content and
  /// capacity the caller gave it, followed by one out int.
  /// </summary>
  public static void Show_Selection_Source(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out int arg3) {
    HCSPINVOKE.Show_Selection_Source(arg0, arg1, arg2, out arg3);
  }

  /// <summary>
  /// Three out ints are followed by a caller-owned float array, which is forwarded without being
  /// copied.
  /// </summary>
  public static void Show_Selection_Source_Elem(out int arg0, out int arg1, out int arg2, float[] arg3) {
    HCSPINVOKE.Show_Selection_Source_Elem(out arg0, out arg1, out arg2, arg3);
  }

  /// <summary>
  /// The outs arg1 and arg3 sit between the key and two caller arrays, in the same order as
  /// Show_Shell_Size's two out ints.
  /// </summary>
  public static void Show_Shell(int arg0, out int arg1, float[] arg2, out int arg3, int[] arg4) {
    HCSPINVOKE.Show_Shell(arg0, out arg1, arg2, out arg3, arg4);
  }

  /// <summary>
  /// This extends Show_Shell's layout with a third out int and a third int array.
  /// Show_Shell_By_Tristrips_Size returns three out ints for the same key.
  /// </summary>
  public static void Show_Shell_By_Tristrips(int arg0, out int arg1, float[] arg2, out int arg3, int[] arg4, out int arg5, int[] arg6) {
    HCSPINVOKE.Show_Shell_By_Tristrips(arg0, out arg1, arg2, out arg3, arg4, out arg5, arg6);
  }

  public static void Show_Shell_By_Tristrips_Size(int arg0, out int arg1, out int arg2, out int arg3) {
    HCSPINVOKE.Show_Shell_By_Tristrips_Size(arg0, out arg1, out arg2, out arg3);
  }

  public static void Show_Shell_Face_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Shell_Face_Count(arg0, out arg1);
  }

  public static void Show_Shell_Size(int arg0, out int arg1, out int arg2) {
    HCSPINVOKE.Show_Shell_Size(arg0, out arg1, out arg2);
  }

  public static void Show_Shell_Tristrip_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Shell_Tristrip_Count(arg0, out arg1);
  }

  /// <summary>
  /// Both arguments are StringBuilders taken from the caller. Neither is cleared or resized here.
  /// </summary>
  public static void Show_Special_Event(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Special_Event(arg0, arg1);
  }

  /// <summary>
  /// The key goes in, the three float arrays are passed by reference, and the single out float sits
  /// between the first and second arrays.
  /// </summary>
  public static void Show_Sphere(int arg0, float[] arg1, out float arg2, float[] arg3, float[] arg4) {
    HCSPINVOKE.Show_Sphere(arg0, arg1, out arg2, arg3, arg4);
  }

  /// <summary>
  /// A key, two float arrays and a StringBuilder are forwarded in order.
  /// </summary>
  public static void Show_Spot_Light(int arg0, float[] arg1, float[] arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.Show_Spot_Light(arg0, arg1, arg2, arg3);
  }

  public static void Show_Streaming_Mode(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Streaming_Mode(arg0);
  }

  public static void Show_String(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_String(arg0);
  }

  public static void Show_String_Count(out int arg0) {
    HCSPINVOKE.Show_String_Count(out arg0);
  }

  public static void Show_String_Cursor(int arg0, out int arg1, out int arg2, out int arg3) {
    HCSPINVOKE.Show_String_Cursor(arg0, out arg1, out arg2, out arg3);
  }

  public static void Show_String_Length(out int arg0) {
    HCSPINVOKE.Show_String_Length(out arg0);
  }

  /// <summary>
  /// This has one StringBuilder and one out int. It differs from Show_String only by the added out
  /// value.
  /// </summary>
  public static void Show_String_Source(System.Text.StringBuilder arg0, out int arg1) {
    HCSPINVOKE.Show_String_Source(arg0, out arg1);
  }

  /// <summary>
  /// This pairs the StringBuilder with a byte array. Both are caller-owned and are passed through
  /// by reference.
  /// </summary>
  public static void Show_String_With_Encoding(System.Text.StringBuilder arg0, byte[] arg1) {
    HCSPINVOKE.Show_String_With_Encoding(arg0, arg1);
  }

  public static void Show_Style_Segment(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Style_Segment(arg0, arg1);
  }

  public static void Show_System_Info(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_System_Info(arg0, arg1);
  }

  public static void Show_System_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_System_Options(arg0);
  }

  /// <summary>
  /// Show_Text, Show_Text_With_Encoding and Show_Unicode_Text share a key followed by three out
  /// floats, and differ only in their trailing buffers.
  /// </summary>
  public static void Show_Text(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.Show_Text(arg0, out arg1, out arg2, out arg3, arg4);
  }

  public static void Show_Text_Alignment(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Text_Alignment(arg0);
  }

  public static void Show_Text_Alignment_By_Key(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Text_Alignment_By_Key(arg0, arg1);
  }

  public static void Show_Text_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Text_Count(arg0, out arg1);
  }

  public static void Show_Text_Encoding(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Text_Encoding(arg0, arg1);
  }

  public static void Show_Text_Font(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Text_Font(arg0);
  }

  public static void Show_Text_Font_By_Key(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Text_Font_By_Key(arg0, arg1);
  }

  public static void Show_Text_Length(int arg0, out int arg1) {
    HCSPINVOKE.Show_Text_Length(arg0, out arg1);
  }

  public static void Show_Text_Path(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Text_Path(out arg0, out arg1, out arg2);
  }

  public static void Show_Text_Path_By_Key(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Text_Path_By_Key(arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// This returns an out int, a caller-owned float array and a StringBuilder.
  /// Show_Text_Region_Count returns a lone out int, and the two are not linked here.
  /// </summary>
  public static void Show_Text_Region(out int arg0, float[] arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Text_Region(out arg0, arg1, arg2);
  }

  public static void Show_Text_Region_Count(out int arg0) {
    HCSPINVOKE.Show_Text_Region_Count(out arg0);
  }

  public static void Show_Text_Size(out float arg0) {
    HCSPINVOKE.Show_Text_Size(out arg0);
  }

  public static void Show_Text_Spacing(out float arg0) {
    HCSPINVOKE.Show_Text_Spacing(out arg0);
  }

  public static void Show_Text_Spacing_By_Key(int arg0, out float arg1) {
    HCSPINVOKE.Show_Text_Spacing_By_Key(arg0, out arg1);
  }

  public static void Show_Text_With_Encoding(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4, byte[] arg5) {
    HCSPINVOKE.Show_Text_With_Encoding(arg0, out arg1, out arg2, out arg3, arg4, arg5);
  }

  public static void Show_Texture(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Texture(arg0, arg1);
  }

  public static void Show_Texture_Count(out int arg0) {
    HCSPINVOKE.Show_Texture_Count(out arg0);
  }

  /// <summary>
  /// Only a float array is passed, with no count. Whatever length it needs must match what
  /// HCSPINVOKE writes, and this wrapper does not check that.
  /// </summary>
  public static void Show_Texture_Matrix(float[] arg0) {
    HCSPINVOKE.Show_Texture_Matrix(arg0);
  }

  /// <summary>
  /// This is the keyed form of Show_Texture_Matrix, with the same uncounted float array after the
  /// key.
  /// </summary>
  public static void Show_Texture_Matrix_By_Key(int arg0, float[] arg1) {
    HCSPINVOKE.Show_Texture_Matrix_By_Key(arg0, arg1);
  }

  public static void Show_Time(out float arg0) {
    HCSPINVOKE.Show_Time(out arg0);
  }

  public static void Show_Trim_Count(out int arg0) {
    HCSPINVOKE.Show_Trim_Count(out arg0);
  }

  /// <summary>
  /// The key is followed by two out ints, three caller-owned float arrays and two out floats. All
  /// are forwarded in place, and nothing is sized here.
  /// </summary>
  public static void Show_Trim_Curve(int arg0, out int arg1, out int arg2, float[] arg3, float[] arg4, float[] arg5, out float arg6, out float arg7) {
    HCSPINVOKE.Show_Trim_Curve(arg0, out arg1, out arg2, arg3, arg4, arg5, out arg6, out arg7);
  }

  /// <summary>
  /// This returns four out ints for the same key type as Show_Trim_Curve.
  /// </summary>
  public static void Show_Trim_Curve_Count(int arg0, out int arg1, out int arg2, out int arg3, out int arg4) {
    HCSPINVOKE.Show_Trim_Curve_Count(arg0, out arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_Trim_Operation(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Trim_Operation(arg0, arg1);
  }

  /// <summary>
  /// The key goes in, and an out int plus a caller-owned float array come back.
  /// Show_Trim_Poly_Count below returns only the out int.
  /// </summary>
  public static void Show_Trim_Poly(int arg0, out int arg1, float[] arg2) {
    HCSPINVOKE.Show_Trim_Poly(arg0, out arg1, arg2);
  }

  public static void Show_Trim_Poly_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Trim_Poly_Count(arg0, out arg1);
  }

  public static void Show_Trim_Type(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Trim_Type(arg0, arg1);
  }

  /// <summary>
  /// The byte array is the only argument and is passed without a length.
  /// Show_Unicode_Options_Length returns an out int through its own call.
  /// </summary>
  public static void Show_Unicode_Options(byte[] arg0) {
    HCSPINVOKE.Show_Unicode_Options(arg0);
  }

  public static void Show_Unicode_Options_Length(out int arg0) {
    HCSPINVOKE.Show_Unicode_Options_Length(out arg0);
  }

  /// <summary>
  /// This has the same leading key and three out floats as Show_Text, but the text buffer is a byte
  /// array rather than a StringBuilder.
  /// </summary>
  public static void Show_Unicode_Text(int arg0, out float arg1, out float arg2, out float arg3, byte[] arg4) {
    HCSPINVOKE.Show_Unicode_Text(arg0, out arg1, out arg2, out arg3, arg4);
  }

  /// <summary>
  /// The out int comes first and an input int second, and HCSPINVOKE's int result is returned
  /// unchanged.
  /// </summary>
  public static int Show_User_Data_Indices(out int arg0, int arg1) {
    int result = HCSPINVOKE.Show_User_Data_Indices(out arg0, arg1);
    return result;
  }

  /// <summary>
  /// This is the keyed form of Show_User_Data_Indices: the key is added at the front, and the out
  /// int and input int keep their order.
  /// </summary>
  public static int Show_User_Data_Indices_By_Ke(int arg0, out int arg1, int arg2) {
    int result = HCSPINVOKE.Show_User_Data_Indices_By_Ke(arg0, out arg1, arg2);
    return result;
  }

  public static void Show_User_Index_Count(out int arg0) {
    HCSPINVOKE.Show_User_Index_Count(out arg0);
  }

  /// <summary>
  /// This has the same parameters as Show_Net_User_Indices near the top of the file: two out ints
  /// and a caller-sized byte array.
  /// </summary>
  public static void Show_User_Indices(out int arg0, out int arg1, byte[] arg2) {
    HCSPINVOKE.Show_User_Indices(out arg0, out arg1, arg2);
  }

  public static void Show_User_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_User_Options(arg0);
  }

  public static void Show_User_Options_Length(out int arg0) {
    HCSPINVOKE.Show_User_Options_Length(out arg0);
  }

  public static void Show_User_Value(out int arg0) {
    HCSPINVOKE.Show_User_Value(out arg0);
  }

  public static void Show_Variable_Edge_Weight(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Variable_Edge_Weight(arg0);
  }

  public static void Show_Variable_Line_Weight(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Variable_Line_Weight(arg0);
  }

  public static void Show_Variable_Marker_Size(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Variable_Marker_Size(arg0);
  }

  /// <summary>
  /// This is the keyed form of Show_Variable_Marker_Size. An int is added before the StringBuilder
  /// and forwarded unchecked.
  /// </summary>
  public static void Show_Variable_Marker_Size_By(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Variable_Marker_Size_By(arg0, arg1);
  }

  /// <summary>
  /// Like every wrapper above, this only forwards its argument to HCSPINVOKE. The caller's
  /// StringBuilder arrives there with its current content and capacity.
  /// </summary>
  public static void Show_Visibility(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Visibility(arg0);
  }

}
