public partial class HCS {
  /// <summary>
  /// Forwards both strings unchanged to the HCSPINVOKE member of the same name and adds no logic.
  /// Every method in this part of HCS is static and keeps no state, so calls share nothing on the
  /// managed side and need no order here. The wrapper checks no arguments, so a null or empty
  /// string reaches HCSPINVOKE as given, and whatever it does with that is the outcome.
  /// </summary>
  public static void QSet_Streaming_Mode(string arg0, string arg1) {
    HCSPINVOKE.QSet_Streaming_Mode(arg0, arg1);
  }

  public static void QSet_Text_Alignment(string arg0, string arg1) {
    HCSPINVOKE.QSet_Text_Alignment(arg0, arg1);
  }

  public static void QSet_Text_Font(string arg0, string arg1) {
    HCSPINVOKE.QSet_Text_Font(arg0, arg1);
  }

  /// <summary>
  /// The three direction values are taken as double, while the matching read-back wrapper
  /// QShow_Net_Text_Path returns three floats through out parameters. Callers that store and
  /// compare values across the pair must handle the two types themselves, because this method does
  /// no conversion.
  /// </summary>
  public static void QSet_Text_Path(string arg0, double arg1, double arg2, double arg3) {
    HCSPINVOKE.QSet_Text_Path(arg0, arg1, arg2, arg3);
  }

  public static void QSet_Text_Size(string arg0, double arg1) {
    HCSPINVOKE.QSet_Text_Size(arg0, arg1);
  }

  public static void QSet_Text_Spacing(string arg0, double arg1) {
    HCSPINVOKE.QSet_Text_Spacing(arg0, arg1);
  }

  /// <summary>
  /// The float array goes to HCSPINVOKE as the same reference the caller supplied. The wrapper does
  /// not check its length or whether it is null, so any required element count is left to the
  /// callee.
  /// </summary>
  public static void QSet_Texture_Matrix(string arg0, float[] arg1) {
    HCSPINVOKE.QSet_Texture_Matrix(arg0, arg1);
  }

  /// <summary>
  /// The options arrive as raw bytes rather than a string, and no encoding step happens here. The
  /// caller must build the exact byte layout HCSPINVOKE expects, because the array passes through
  /// untouched.
  /// </summary>
  public static void QSet_Unicode_Options(string arg0, byte[] arg1) {
    HCSPINVOKE.QSet_Unicode_Options(arg0, arg1);
  }

  /// <summary>
  /// The two ints and the byte array are forwarded side by side without being compared. The wrapper
  /// never checks arg3 or arg1 against arg2.Length, so keeping them consistent is up to the caller
  /// and HCSPINVOKE.
  /// </summary>
  public static void QSet_User_Data(string arg0, int arg1, byte[] arg2, int arg3) {
    HCSPINVOKE.QSet_User_Data(arg0, arg1, arg2, arg3);
  }

  public static void QSet_User_Index(string arg0, int arg1, int arg2) {
    HCSPINVOKE.QSet_User_Index(arg0, arg1, arg2);
  }

  /// <summary>
  /// The index and raw option bytes pass straight through, with no range check on arg1 and no null
  /// check on arg2.
  /// </summary>
  public static void QSet_User_Option_By_Index(string arg0, int arg1, byte[] arg2) {
    HCSPINVOKE.QSet_User_Option_By_Index(arg0, arg1, arg2);
  }

  public static void QSet_User_Options(string arg0, string arg1) {
    HCSPINVOKE.QSet_User_Options(arg0, arg1);
  }

  public static void QSet_User_Value(string arg0, int arg1) {
    HCSPINVOKE.QSet_User_Value(arg0, arg1);
  }

  public static void QSet_Variable_Edge_Weight(string arg0, string arg1) {
    HCSPINVOKE.QSet_Variable_Edge_Weight(arg0, arg1);
  }

  public static void QSet_Variable_Line_Weight(string arg0, string arg1) {
    HCSPINVOKE.QSet_Variable_Line_Weight(arg0, arg1);
  }

  public static void QSet_Variable_Marker_Size(string arg0, string arg1) {
    HCSPINVOKE.QSet_Variable_Marker_Size(arg0, arg1);
  }

  public static void QSet_Visibility(string arg0, string arg1) {
    HCSPINVOKE.QSet_Visibility(arg0, arg1);
  }

  /// <summary>
  /// The four window values are taken as double, while QShow_Net_Window hands back four floats. A
  /// caller that writes and then reads through these two wrappers gets a different numeric type
  /// back.
  /// </summary>
  public static void QSet_Window(string arg0, double arg1, double arg2, double arg3, double arg4) {
    HCSPINVOKE.QSet_Window(arg0, arg1, arg2, arg3, arg4);
  }

  public static void QSet_Window_Frame(string arg0, string arg1) {
    HCSPINVOKE.QSet_Window_Frame(arg0, arg1);
  }

  public static void QSet_Window_Pattern(string arg0, string arg1) {
    HCSPINVOKE.QSet_Window_Pattern(arg0, arg1);
  }

  /// <summary>
  /// The bool from HCSPINVOKE is stored in a local and returned unchanged, so the wrapper adds no
  /// success test of its own. Both float arrays are passed as the caller's own references. Any
  /// filling of them, and any size they must have, is set by the callee.
  /// </summary>
  public static bool QShow_Bounding_Cuboid(string arg0, float[] arg1, float[] arg2) {
    bool ret = HCSPINVOKE.QShow_Bounding_Cuboid(arg0, arg1, arg2);
    return ret;
  }

  public static void QShow_Bounding_Info(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Bounding_Info(arg0, arg1);
  }

  /// <summary>
  /// C# requires an out parameter to be assigned before a normal return. Because arg2 is passed
  /// straight into HCSPINVOKE's out slot, the caller always receives whatever that call wrote, even
  /// when the returned bool is false. Whether the value means anything in that case depends on the
  /// callee.
  /// </summary>
  public static bool QShow_Bounding_Sphere(string arg0, float[] arg1, out float arg2) {
    bool ret = HCSPINVOKE.QShow_Bounding_Sphere(arg0, arg1, out arg2);
    return ret;
  }

  public static void QShow_Callback(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Callback(arg0, arg1);
  }

  /// <summary>
  /// The three float arrays and the StringBuilder are passed by reference to the caller's objects,
  /// and the two floats come back through out parameters. No buffer is created here, so the caller
  /// must supply arrays and a builder of a size the callee can work with.
  /// </summary>
  public static void QShow_Camera(string arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5, System.Text.StringBuilder arg6) {
    HCSPINVOKE.QShow_Camera(arg0, arg1, arg2, arg3, out arg4, out arg5, arg6);
  }

  public static void QShow_Camera_By_Volume(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_Camera_By_Volume(arg0, arg1, out arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_Camera_Field(string arg0, out float arg1, out float arg2) {
    HCSPINVOKE.QShow_Camera_Field(arg0, out arg1, out arg2);
  }

  /// <summary>
  /// The returned bool and the out float both come straight from HCSPINVOKE. The float is assigned
  /// whenever the call returns normally, whatever the bool is.
  /// </summary>
  public static bool QShow_Camera_Near_Limit(string arg0, out float arg1) {
    bool ret = HCSPINVOKE.QShow_Camera_Near_Limit(arg0, out arg1);
    return ret;
  }

  public static void QShow_Camera_Position(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Camera_Position(arg0, out arg1, out arg2, out arg3);
  }

  public static void QShow_Camera_Projection(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Camera_Projection(arg0, arg1);
  }

  public static void QShow_Camera_Target(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Camera_Target(arg0, out arg1, out arg2, out arg3);
  }

  public static void QShow_Camera_Up_Vector(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Camera_Up_Vector(arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// This mixes out ints with a caller-supplied float array and StringBuilder. Nothing here sizes
  /// the array from the two ints, so a caller that allocates from a prior size query must do that
  /// itself.
  /// </summary>
  public static void QShow_Clip_Region(string arg0, out int arg1, out int arg2, float[] arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.QShow_Clip_Region(arg0, out arg1, out arg2, arg3, arg4);
  }

  /// <summary>
  /// Yields two ints and a string through the caller's StringBuilder, with the same signature shape
  /// as QShow_Clip_Region minus the float array. This wrapper does not join the two calls together;
  /// each goes to its own HCSPINVOKE member.
  /// </summary>
  public static void QShow_Clip_Region_Size(string arg0, out int arg1, out int arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.QShow_Clip_Region_Size(arg0, out arg1, out arg2, arg3);
  }

  public static void QShow_Color(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Color(arg0, arg1);
  }

  /// <summary>
  /// This combines text output through the caller's StringBuilder with an int out parameter, and
  /// both are produced by the HCSPINVOKE call alone.
  /// </summary>
  public static void QShow_Color_By_Index(string arg0, System.Text.StringBuilder arg1, out int arg2) {
    HCSPINVOKE.QShow_Color_By_Index(arg0, arg1, out arg2);
  }

  public static void QShow_Color_By_Value(string arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_Color_By_Value(arg0, arg1, arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_Color_Map(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Color_Map(arg0, arg1);
  }

  /// <summary>
  /// The int is an out value while the float array is supplied by the caller. The wrapper does not
  /// size or clear the array before forwarding, so stale contents remain unless the callee
  /// overwrites them.
  /// </summary>
  public static void QShow_Color_Map_By_Value(string arg0, System.Text.StringBuilder arg1, out int arg2, float[] arg3) {
    HCSPINVOKE.QShow_Color_Map_By_Value(arg0, arg1, out arg2, arg3);
  }

  public static void QShow_Color_Map_Count(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Color_Map_Count(arg0, out arg1);
  }

  public static void QShow_Color_Map_Length(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Color_Map_Length(arg0, out arg1);
  }

  public static void QShow_Conditions(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Conditions(arg0, arg1);
  }

  /// <summary>
  /// Produces only an int through an out parameter. No buffer is involved, so this wrapper cannot
  /// overflow anything on the managed side.
  /// </summary>
  public static void QShow_Conditions_Length(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Conditions_Length(arg0, out arg1);
  }

  /// <summary>
  /// Unlike most QShow wrappers, this one takes an int input and has no out, return or buffer
  /// parameter. Callers get nothing back from this wrapper itself.
  /// </summary>
  public static void QShow_Driver(string arg0, int arg1) {
    HCSPINVOKE.QShow_Driver(arg0, arg1);
  }

  public static void QShow_Driver_Options(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Driver_Options(arg0, arg1);
  }

  public static void QShow_Edge_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Edge_Pattern(arg0, arg1);
  }

  public static void QShow_Edge_Weight(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Edge_Weight(arg0, out arg1);
  }

  /// <summary>
  /// The int result of HCSPINVOKE is captured and returned as is, with no mapping of its values.
  /// </summary>
  public static int QShow_Existence(string arg0, string arg1) {
    int ret = HCSPINVOKE.QShow_Existence(arg0, arg1);
    return ret;
  }

  /// <summary>
  /// This is the byte-array counterpart of QShow_Existence. The bytes are forwarded without any
  /// encoding or null check, and the int result is returned unchanged.
  /// </summary>
  public static int QShow_Existence_Unicode(string arg0, byte[] arg1) {
    int ret = HCSPINVOKE.QShow_Existence_Unicode(arg0, arg1);
    return ret;
  }

  /// <summary>
  /// Three input strings and a float array go in alongside two caller-owned StringBuilders. Each is
  /// handed over as given, and no builder is cleared or sized here.
  /// </summary>
  public static void QShow_Explicit_Color(string arg0, string arg1, string arg2, float[] arg3, System.Text.StringBuilder arg4, System.Text.StringBuilder arg5) {
    HCSPINVOKE.QShow_Explicit_Color(arg0, arg1, arg2, arg3, arg4, arg5);
  }

  public static void QShow_Face_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Face_Pattern(arg0, arg1);
  }

  public static void QShow_Handedness(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Handedness(arg0, arg1);
  }

  public static void QShow_Heuristics(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Heuristics(arg0, arg1);
  }

  public static void QShow_Line_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Line_Pattern(arg0, arg1);
  }

  public static void QShow_Line_Weight(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Line_Weight(arg0, out arg1);
  }

  public static void QShow_Marker_Size(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Marker_Size(arg0, out arg1);
  }

  public static void QShow_Marker_Symbol(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Marker_Symbol(arg0, arg1);
  }

  public static void QShow_Metafile(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Metafile(arg0, arg1);
  }

  public static void QShow_Modelling_Matrix(string arg0, float[] arg1) {
    HCSPINVOKE.QShow_Modelling_Matrix(arg0, arg1);
  }

  public static void QShow_Net_Callback(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Callback(arg0, arg1);
  }

  /// <summary>
  /// This has the same parameter shape as QShow_Camera but forwards to a separate HCSPINVOKE
  /// member. The Net_ wrappers share no code with their plain counterparts, so editing one leaves
  /// its pair untouched.
  /// </summary>
  public static void QShow_Net_Camera(string arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5, System.Text.StringBuilder arg6) {
    HCSPINVOKE.QShow_Net_Camera(arg0, arg1, arg2, arg3, out arg4, out arg5, arg6);
  }

  public static void QShow_Net_Camera_By_Volume(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_Net_Camera_By_Volume(arg0, arg1, out arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_Net_Camera_Field(string arg0, out float arg1, out float arg2) {
    HCSPINVOKE.QShow_Net_Camera_Field(arg0, out arg1, out arg2);
  }

  public static bool QShow_Net_Camera_Near_Limit(string arg0, out float arg1) {
    bool ret = HCSPINVOKE.QShow_Net_Camera_Near_Limit(arg0, out arg1);
    return ret;
  }

  public static void QShow_Net_Camera_Position(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Net_Camera_Position(arg0, out arg1, out arg2, out arg3);
  }

  public static void QShow_Net_Camera_Projection(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Camera_Projection(arg0, arg1);
  }

  public static void QShow_Net_Camera_Target(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Net_Camera_Target(arg0, out arg1, out arg2, out arg3);
  }

  public static void QShow_Net_Camera_Up_Vector(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Net_Camera_Up_Vector(arg0, out arg1, out arg2, out arg3);
  }

  public static void QShow_Net_Clip_Region(string arg0, out int arg1, out int arg2, float[] arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.QShow_Net_Clip_Region(arg0, out arg1, out arg2, arg3, arg4);
  }

  public static void QShow_Net_Clip_Region_Size(string arg0, out int arg1, out int arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.QShow_Net_Clip_Region_Size(arg0, out arg1, out arg2, arg3);
  }

  public static void QShow_Net_Color(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Color(arg0, arg1);
  }

  public static void QShow_Net_Color_By_Index(string arg0, System.Text.StringBuilder arg1, out int arg2) {
    HCSPINVOKE.QShow_Net_Color_By_Index(arg0, arg1, out arg2);
  }

  public static void QShow_Net_Color_By_Value(string arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_Net_Color_By_Value(arg0, arg1, arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_Net_Color_Map(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Color_Map(arg0, arg1);
  }

  public static void QShow_Net_Color_Map_By_Value(string arg0, System.Text.StringBuilder arg1, out int arg2, float[] arg3) {
    HCSPINVOKE.QShow_Net_Color_Map_By_Value(arg0, arg1, out arg2, arg3);
  }

  public static void QShow_Net_Color_Map_Count(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_Color_Map_Count(arg0, out arg1);
  }

  public static void QShow_Net_Color_Map_Length(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_Color_Map_Length(arg0, out arg1);
  }

  public static void QShow_Net_Conditions(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Conditions(arg0, arg1);
  }

  public static void QShow_Net_Conditions_Length(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_Conditions_Length(arg0, out arg1);
  }

  public static void QShow_Net_Driver(string arg0, int arg1) {
    HCSPINVOKE.QShow_Net_Driver(arg0, arg1);
  }

  public static void QShow_Net_Driver_Options(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Driver_Options(arg0, arg1);
  }

  public static void QShow_Net_Edge_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Edge_Pattern(arg0, arg1);
  }

  public static void QShow_Net_Edge_Weight(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Net_Edge_Weight(arg0, out arg1);
  }

  public static void QShow_Net_Explicit_Color(string arg0, string arg1, string arg2, float[] arg3, System.Text.StringBuilder arg4, System.Text.StringBuilder arg5) {
    HCSPINVOKE.QShow_Net_Explicit_Color(arg0, arg1, arg2, arg3, arg4, arg5);
  }

  public static void QShow_Net_Face_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Face_Pattern(arg0, arg1);
  }

  public static void QShow_Net_Handedness(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Handedness(arg0, arg1);
  }

  public static void QShow_Net_Heuristics(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Heuristics(arg0, arg1);
  }

  public static void QShow_Net_Line_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Line_Pattern(arg0, arg1);
  }

  public static void QShow_Net_Line_Weight(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Net_Line_Weight(arg0, out arg1);
  }

  public static void QShow_Net_Marker_Size(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Net_Marker_Size(arg0, out arg1);
  }

  public static void QShow_Net_Marker_Symbol(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Marker_Symbol(arg0, arg1);
  }

  public static void QShow_Net_Metafile(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Metafile(arg0, arg1);
  }

  public static void QShow_Net_Modelling_Matrix(string arg0, float[] arg1) {
    HCSPINVOKE.QShow_Net_Modelling_Matrix(arg0, arg1);
  }

  public static void QShow_Net_Rendering_Options(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Rendering_Options(arg0, arg1);
  }

  public static void QShow_Net_Selectability(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Selectability(arg0, arg1);
  }

  public static void QShow_Net_Streaming_Mode(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Streaming_Mode(arg0, arg1);
  }

  public static void QShow_Net_Text_Alignment(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Text_Alignment(arg0, arg1);
  }

  public static void QShow_Net_Text_Font(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Text_Font(arg0, arg1);
  }

  /// <summary>
  /// The three floats come back through out parameters and are assigned whenever HCSPINVOKE returns
  /// normally. Compare QSet_Text_Path, which takes doubles.
  /// </summary>
  public static void QShow_Net_Text_Path(string arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.QShow_Net_Text_Path(arg0, out arg1, out arg2, out arg3);
  }

  public static void QShow_Net_Text_Size(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Net_Text_Size(arg0, out arg1);
  }

  public static void QShow_Net_Text_Spacing(string arg0, out float arg1) {
    HCSPINVOKE.QShow_Net_Text_Spacing(arg0, out arg1);
  }

  /// <summary>
  /// Takes two strings as input and returns text in the caller's StringBuilder plus an int out
  /// value, all supplied by the single HCSPINVOKE call.
  /// </summary>
  public static void QShow_Net_Texture(string arg0, string arg1, System.Text.StringBuilder arg2, out int arg3) {
    HCSPINVOKE.QShow_Net_Texture(arg0, arg1, arg2, out arg3);
  }

  public static void QShow_Net_Texture_Matrix(string arg0, float[] arg1) {
    HCSPINVOKE.QShow_Net_Texture_Matrix(arg0, arg1);
  }

  /// <summary>
  /// Only an int is produced here, through the out parameter. QShow_Net_Unicode_Options, which
  /// follows, fills a caller-supplied byte array instead, and neither wrapper ties that array's
  /// size to this value.
  /// </summary>
  public static void QShow_Net_Unicode_Opt_Length(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_Unicode_Opt_Length(arg0, out arg1);
  }

  /// <summary>
  /// The byte array is passed as the caller's own reference, and no allocation or length check
  /// happens here, so the caller decides its size.
  /// </summary>
  public static void QShow_Net_Unicode_Options(string arg0, byte[] arg1) {
    HCSPINVOKE.QShow_Net_Unicode_Options(arg0, arg1);
  }

  public static void QShow_Net_User_Index_Count(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_User_Index_Count(arg0, out arg1);
  }

  /// <summary>
  /// Two out ints and a caller-owned byte array are forwarded together. The wrapper does not relate
  /// the ints to the array's length.
  /// </summary>
  public static void QShow_Net_User_Indices(string arg0, out int arg1, out int arg2, byte[] arg3) {
    HCSPINVOKE.QShow_Net_User_Indices(arg0, out arg1, out arg2, arg3);
  }

  public static void QShow_Net_User_Opt_Length(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_User_Opt_Length(arg0, out arg1);
  }

  public static void QShow_Net_User_Options(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_User_Options(arg0, arg1);
  }

  public static void QShow_Net_User_Value(string arg0, out int arg1) {
    HCSPINVOKE.QShow_Net_User_Value(arg0, out arg1);
  }

  public static void QShow_Net_Var_Edge_Weight(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Var_Edge_Weight(arg0, arg1);
  }

  public static void QShow_Net_Var_Line_Weight(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Var_Line_Weight(arg0, arg1);
  }

  public static void QShow_Net_Var_Marker_Size(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Var_Marker_Size(arg0, arg1);
  }

  public static void QShow_Net_Visibility(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Visibility(arg0, arg1);
  }

  /// <summary>
  /// The four window values come back as floats through out parameters, while QSet_Window takes
  /// doubles.
  /// </summary>
  public static void QShow_Net_Window(string arg0, out float arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.QShow_Net_Window(arg0, out arg1, out arg2, out arg3, out arg4);
  }

  public static void QShow_Net_Window_Frame(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Window_Frame(arg0, arg1);
  }

  public static void QShow_Net_Window_Pattern(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Net_Window_Pattern(arg0, arg1);
  }

  public static void QShow_One_Callback(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Callback(arg0, arg1, arg2);
  }

  /// <summary>
  /// This is the same as QShow_One_Callback except that an extra caller-supplied byte array is
  /// forwarded unchanged.
  /// </summary>
  public static void QShow_One_Callback_With_Data(string arg0, string arg1, System.Text.StringBuilder arg2, byte[] arg3) {
    HCSPINVOKE.QShow_One_Callback_With_Data(arg0, arg1, arg2, arg3);
  }

  public static void QShow_One_Color(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Color(arg0, arg1, arg2);
  }

  public static void QShow_One_Color_By_Index(string arg0, string arg1, out int arg2) {
    HCSPINVOKE.QShow_One_Color_By_Index(arg0, arg1, out arg2);
  }

  public static void QShow_One_Color_By_Value(string arg0, string arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_One_Color_By_Value(arg0, arg1, arg2, out arg3, out arg4, out arg5);
  }

  /// <summary>
  /// The int selector is passed straight through without a range check. Its valid range, and the
  /// result for a value outside it, are set by HCSPINVOKE.
  /// </summary>
  public static void QShow_One_Color_Map(string arg0, int arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Color_Map(arg0, arg1, arg2);
  }

  public static void QShow_One_Color_Map_By_Value(string arg0, int arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_One_Color_Map_By_Value(arg0, arg1, arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_One_Condition(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Condition(arg0, arg1, arg2);
  }

  public static void QShow_One_Driver_Option(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Driver_Option(arg0, arg1, arg2);
  }

  public static void QShow_One_Heuristic(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Heuristic(arg0, arg1, arg2);
  }

  public static void QShow_One_Metafile(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Metafile(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Callback(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Callback(arg0, arg1, arg2);
  }

  /// <summary>
  /// The wrapper name matches the abbreviated HCSPINVOKE member exactly. It forwards the same four
  /// kinds of argument as QShow_One_Callback_With_Data, to a different entry.
  /// </summary>
  public static void QShow_One_Net_Callback_WD(string arg0, string arg1, System.Text.StringBuilder arg2, byte[] arg3) {
    HCSPINVOKE.QShow_One_Net_Callback_WD(arg0, arg1, arg2, arg3);
  }

  public static void QShow_One_Net_Color(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Color(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Color_By_Index(string arg0, string arg1, out int arg2) {
    HCSPINVOKE.QShow_One_Net_Color_By_Index(arg0, arg1, out arg2);
  }

  public static void QShow_One_Net_Color_By_Value(string arg0, string arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_One_Net_Color_By_Value(arg0, arg1, arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_One_Net_Color_Map(string arg0, int arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Color_Map(arg0, arg1, arg2);
  }

  /// <summary>
  /// The shortened name is used as it stands and mirrors the HCSPINVOKE member it calls. The
  /// parameter shape is identical to QShow_One_Color_Map_By_Value.
  /// </summary>
  public static void QShow_One_Net_Color_Map_By_V(string arg0, int arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) {
    HCSPINVOKE.QShow_One_Net_Color_Map_By_V(arg0, arg1, arg2, out arg3, out arg4, out arg5);
  }

  public static void QShow_One_Net_Condition(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Condition(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Driver_Option(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Driver_Option(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Heuristic(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Heuristic(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Metafile(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Metafile(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Rendering_Opti(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Rendering_Opti(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Selectability(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Selectability(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Text_Font(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Text_Font(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Texture(string arg0, string arg1, string arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.QShow_One_Net_Texture(arg0, arg1, arg2, arg3);
  }

  /// <summary>
  /// The byte-array key goes in unchanged and an int comes back through the out parameter. The
  /// wrapper does no text encoding, so the caller supplies the key bytes in whatever form
  /// HCSPINVOKE expects.
  /// </summary>
  public static void QShow_One_Net_Uni_Opt_Len(string arg0, byte[] arg1, out int arg2) {
    HCSPINVOKE.QShow_One_Net_Uni_Opt_Len(arg0, arg1, out arg2);
  }

  /// <summary>
  /// Both arrays are caller-owned and passed by reference. The wrapper neither sizes the second one
  /// from QShow_One_Net_Uni_Opt_Len nor checks it for null.
  /// </summary>
  public static void QShow_One_Net_Unicode_Opt(string arg0, byte[] arg1, byte[] arg2) {
    HCSPINVOKE.QShow_One_Net_Unicode_Opt(arg0, arg1, arg2);
  }

  /// <summary>
  /// The int returned by HCSPINVOKE comes back unchanged. As with QSet_User_Data, arg1 and arg3 are
  /// not checked against arg2.Length here.
  /// </summary>
  public static int QShow_One_Net_User_Data(string arg0, int arg1, byte[] arg2, int arg3) {
    int ret = HCSPINVOKE.QShow_One_Net_User_Data(arg0, arg1, arg2, arg3);
    return ret;
  }

  /// <summary>
  /// The out int is assigned whenever HCSPINVOKE returns normally, whatever the bool is. The caller
  /// decides from the bool whether to use it.
  /// </summary>
  public static bool QShow_One_Net_User_Index(string arg0, int arg1, out int arg2) {
    bool ret = HCSPINVOKE.QShow_One_Net_User_Index(arg0, arg1, out arg2);
    return ret;
  }

  public static void QShow_One_Net_User_Opt_Len(string arg0, string arg1, out int arg2) {
    HCSPINVOKE.QShow_One_Net_User_Opt_Len(arg0, arg1, out arg2);
  }

  public static void QShow_One_Net_User_Option(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_User_Option(arg0, arg1, arg2);
  }

  public static void QShow_One_Net_Visibility(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Net_Visibility(arg0, arg1, arg2);
  }

  public static void QShow_One_Rendering_Option(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Rendering_Option(arg0, arg1, arg2);
  }

  public static void QShow_One_Selectability(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Selectability(arg0, arg1, arg2);
  }

  public static void QShow_One_Text_Font(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Text_Font(arg0, arg1, arg2);
  }

  /// <summary>
  /// The same shape as QShow_One_Net_Uni_Opt_Len, but forwarded to the non-Net HCSPINVOKE member.
  /// </summary>
  public static void QShow_One_Uni_Option_Length(string arg0, byte[] arg1, out int arg2) {
    HCSPINVOKE.QShow_One_Uni_Option_Length(arg0, arg1, out arg2);
  }

  public static void QShow_One_Unicode_Option(string arg0, byte[] arg1, byte[] arg2) {
    HCSPINVOKE.QShow_One_Unicode_Option(arg0, arg1, arg2);
  }

  /// <summary>
  /// The int result is returned without interpretation, and the buffer and its two ints are
  /// forwarded as given.
  /// </summary>
  public static int QShow_One_User_Data(string arg0, int arg1, byte[] arg2, int arg3) {
    int ret = HCSPINVOKE.QShow_One_User_Data(arg0, arg1, arg2, arg3);
    return ret;
  }

  /// <summary>
  /// The bool and the out int both come straight from HCSPINVOKE, with no extra handling for the
  /// false case.
  /// </summary>
  public static bool QShow_One_User_Index(string arg0, int arg1, out int arg2) {
    bool ret = HCSPINVOKE.QShow_One_User_Index(arg0, arg1, out arg2);
    return ret;
  }

  public static void QShow_One_User_Option(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_User_Option(arg0, arg1, arg2);
  }

  public static void QShow_One_User_Option_Length(string arg0, string arg1, out int arg2) {
    HCSPINVOKE.QShow_One_User_Option_Length(arg0, arg1, out arg2);
  }

  public static void QShow_One_Visibility(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.QShow_One_Visibility(arg0, arg1, arg2);
  }

  /// <summary>
  /// The two ints are produced only through out parameters. Nothing here orders or validates them,
  /// so whether arg1 is at most arg2 depends on the callee.
  /// </summary>
  public static void QShow_Priority_Range(string arg0, out int arg1, out int arg2) {
    HCSPINVOKE.QShow_Priority_Range(arg0, out arg1, out arg2);
  }

  public static void QShow_Rendering_Options(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Rendering_Options(arg0, arg1);
  }

  /// <summary>
  /// Text comes back only through the caller's StringBuilder. As with every builder-taking wrapper
  /// here, the caller creates and sizes it, and the wrapper neither clears nor reads it.
  /// </summary>
  public static void QShow_Selectability(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.QShow_Selectability(arg0, arg1);
  }

}
