public partial class HCS {
  /// <summary>
  /// Forwards all three arguments unchanged to HCSPINVOKE.Show_Bounding_Sphere_By_Key and returns
  /// its bool as is. arg1 is an array, a reference type, so the callee works on the caller's own
  /// array and any values it writes are visible after the call. arg2 is an out parameter, which C#
  /// requires the callee to assign before it returns normally. No method in this class reads or
  /// writes a field of HCS, and none catches exceptions, so anything thrown by HCSPINVOKE reaches
  /// the caller directly.
  /// </summary>
  public static bool Show_Bounding_Sphere_By_Key(int arg0, float[] arg1, out float arg2) {
    bool ret = HCSPINVOKE.Show_Bounding_Sphere_By_Key(arg0, arg1, out arg2);
    return ret;
  }

  /// <summary>
  /// Hands the caller's StringBuilder straight to HCSPINVOKE.Show_Button. StringBuilder is mutable
  /// and passed by reference, so any text the callee writes into it is what the caller reads
  /// afterwards. This wrapper neither clears the builder first nor sets its capacity.
  /// </summary>
  public static void Show_Button(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Button(arg0);
  }

  /// <summary>
  /// Both StringBuilder arguments go through by reference and arg2 is an out int, so one call can
  /// return two texts and a number. The argument order is kept exactly as it is passed to
  /// HCSPINVOKE.
  /// </summary>
  public static void Show_Button_Source(System.Text.StringBuilder arg0, 
					System.Text.StringBuilder arg1, out int arg2) {
    HCSPINVOKE.Show_Button_Source(arg0, arg1, out arg2);
  }

  /// <summary>
  /// Same single-StringBuilder shape as Show_Button. The builder is the only channel for a result,
  /// since the method returns void.
  /// </summary>
  public static void Show_Callback(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Callback(arg0);
  }

  /// <summary>
  /// Takes no input at all; the only result is the out int, which the caller need not initialise
  /// before the call.
  /// </summary>
  public static void Show_Callback_Name_Count(out int arg0) {
    HCSPINVOKE.Show_Callback_Name_Count(out arg0);
  }

  /// <summary>
  /// The three float arrays come first and their lengths are not checked here, so any size the
  /// callee needs is enforced, if at all, by HCSPINVOKE.Show_Camera. arg3 and arg4 are out floats
  /// and arg5 is a StringBuilder.
  /// </summary>
  public static void Show_Camera(float[] arg0, float[] arg1, float[] arg2, 
				 out float arg3, out float arg4, System.Text.StringBuilder arg5) {
    HCSPINVOKE.Show_Camera(arg0, arg1, arg2, out arg3, out arg4, arg5);
  }

  /// <summary>
  /// Same parameter list as Show_Camera with an int arg0 added in front. Every other argument moves
  /// one position to the right but is forwarded in the same relative order.
  /// </summary>
  public static void Show_Camera_By_Key(int arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5, System.Text.StringBuilder arg6) {
    HCSPINVOKE.Show_Camera_By_Key(arg0, arg1, arg2, arg3, out arg4, out arg5, arg6);
  }

  /// <summary>
  /// Results come back through the StringBuilder arg0 plus four out floats. The wrapper returns
  /// them without any conversion or range check.
  /// </summary>
  public static void Show_Camera_By_Volume(System.Text.StringBuilder arg0, 
					   out float arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_Camera_By_Volume(arg0, out arg1, out arg2, out arg3, out arg4);
  }

  /// <summary>
  /// Two out floats. Show_Camera_Field_By_Key below is the same with a leading int.
  /// </summary>
  public static void Show_Camera_Field(out float arg0, out float arg1) {
    HCSPINVOKE.Show_Camera_Field(out arg0, out arg1);
  }

  public static void Show_Camera_Field_By_Key(int arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Camera_Field_By_Key(arg0, out arg1, out arg2);
  }

  /// <summary>
  /// The bool from HCSPINVOKE is returned unchanged, and arg0 keeps whatever value the callee
  /// assigned even when that bool is false. The wrapper does not reset or validate it.
  /// </summary>
  public static bool Show_Camera_Near_Limit(out float arg0) {
    bool ret = HCSPINVOKE.Show_Camera_Near_Limit(out arg0);
    return ret;
  }

  /// <summary>
  /// Same bool-plus-out-float pattern as Show_Camera_Near_Limit, with an int arg0 placed ahead of
  /// the out float.
  /// </summary>
  public static bool Show_Camera_Near_Limit_By_K(int arg0, out float arg1) {
    bool ret = HCSPINVOKE.Show_Camera_Near_Limit_By_K(arg0, out arg1);
    return ret;
  }

  /// <summary>
  /// Three out floats and no inputs. The _By_Key form that follows takes an int first and otherwise
  /// matches.
  /// </summary>
  public static void Show_Camera_Position(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Camera_Position(out arg0, out arg1, out arg2);
  }

  public static void Show_Camera_Position_By_Key(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Camera_Position_By_Key(arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// The StringBuilder is the only result channel. Show_Camera_Projection_By_K adds an int in front
  /// of it.
  /// </summary>
  public static void Show_Camera_Projection(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Camera_Projection(arg0);
  }

  public static void Show_Camera_Projection_By_K(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Camera_Projection_By_K(arg0, arg1);
  }

  /// <summary>
  /// Same three-out-float shape as Show_Camera_Position, forwarded to its own HCSPINVOKE method.
  /// </summary>
  public static void Show_Camera_Target(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Camera_Target(out arg0, out arg1, out arg2);
  }

  public static void Show_Camera_Target_By_Key(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Camera_Target_By_Key(arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// Three out floats again. Show_Camera_Up_Vector_By_Key mirrors it with a leading int.
  /// </summary>
  public static void Show_Camera_Up_Vector(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Camera_Up_Vector(out arg0, out arg1, out arg2);
  }

  public static void Show_Camera_Up_Vector_By_Key(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Camera_Up_Vector_By_Key(arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// Takes an int and reports one out int. The name is kept exactly as it appears in HCSPINVOKE.
  /// </summary>
  public static void Show_Character_Attribute_Cou(int arg0, out int arg1) {
    HCSPINVOKE.Show_Character_Attribute_Cou(arg0, out arg1);
  }

  /// <summary>
  /// An int plus three float arrays and no out parameters. Anything returned must therefore come
  /// through the caller-allocated arrays.
  /// </summary>
  public static void Show_Circle(int arg0, float[] arg1, float[] arg2, float[] arg3) {
    HCSPINVOKE.Show_Circle(arg0, arg1, arg2, arg3);
  }

  /// <summary>
  /// The order mixes kinds: arg1 is an array, arg2 an out float and arg3 another array. Callers
  /// must keep that order, because float[] and out float cannot be swapped.
  /// </summary>
  public static void Show_Circle_By_Radius(int arg0, float[] arg1, out float arg2, float[] arg3) {
    HCSPINVOKE.Show_Circle_By_Radius(arg0, arg1, out arg2, arg3);
  }

  /// <summary>
  /// Same int-plus-three-arrays shape as Show_Circle. Show_Circular_Chord and Show_Circular_Wedge
  /// below share it too.
  /// </summary>
  public static void Show_Circular_Arc(int arg0, float[] arg1, float[] arg2, float[] arg3) {
    HCSPINVOKE.Show_Circular_Arc(arg0, arg1, arg2, arg3);
  }

  /// <summary>
  /// Returns the callee's bool as is. The three out floats are assigned by the callee whatever the
  /// bool is.
  /// </summary>
  public static bool Show_Circular_Center(int arg0, out float arg1, out float arg2, out float arg3) {
    bool ret = HCSPINVOKE.Show_Circular_Center(arg0, out arg1, out arg2, out arg3);
    return ret;
  }

  public static void Show_Circular_Chord(int arg0, float[] arg1, float[] arg2, float[] arg3) {
    HCSPINVOKE.Show_Circular_Chord(arg0, arg1, arg2, arg3);
  }

  public static void Show_Circular_Wedge(int arg0, float[] arg1, float[] arg2, float[] arg3) {
    HCSPINVOKE.Show_Circular_Wedge(arg0, arg1, arg2, arg3);
  }

  /// <summary>
  /// Two out ints, then a caller-allocated float array, then a StringBuilder. Show_Clip_Region_Size
  /// below has the same two out ints and StringBuilder but no array.
  /// </summary>
  public static void Show_Clip_Region(out int arg0, out int arg1, float[] arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.Show_Clip_Region(out arg0, out arg1, arg2, arg3);
  }

  public static void Show_Clip_Region_Size(out int arg0, out int arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Clip_Region_Size(out arg0, out arg1, arg2);
  }

  public static void Show_Color(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Color(arg0);
  }

  /// <summary>
  /// The StringBuilder comes before the out int here; some other methods in this class put out
  /// parameters first, so position matters.
  /// </summary>
  public static void Show_Color_By_Index(System.Text.StringBuilder arg0, out int arg1) {
    HCSPINVOKE.Show_Color_By_Index(arg0, out arg1);
  }

  public static void Show_Color_By_Key(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Color_By_Key(arg0, arg1);
  }

  /// <summary>
  /// Two StringBuilders are followed by three out floats. All five are filled by the callee, and
  /// none is read by this wrapper.
  /// </summary>
  public static void Show_Color_By_Value(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, out float arg2, 
					 out float arg3, out float arg4) {
    HCSPINVOKE.Show_Color_By_Value(arg0, arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_Color_Map(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Color_Map(arg0);
  }

  /// <summary>
  /// An out int sits between the StringBuilder and the float array. Show_Color_Map_Count and
  /// Show_Color_Map_Length each expose a single out int.
  /// </summary>
  public static void Show_Color_Map_By_Value(System.Text.StringBuilder arg0, out int arg1, float[] arg2) {
    HCSPINVOKE.Show_Color_Map_By_Value(arg0, out arg1, arg2);
  }

  public static void Show_Color_Map_Count(out int arg0) {
    HCSPINVOKE.Show_Color_Map_Count(out arg0);
  }

  public static void Show_Color_Map_Length(out int arg0) {
    HCSPINVOKE.Show_Color_Map_Length(out arg0);
  }

  /// <summary>
  /// arg0 is a string, which is immutable in .NET, so it can only be input. Any text coming back
  /// has to arrive through the StringBuilder arg1.
  /// </summary>
  public static void Show_Color_Name(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Color_Name(arg0, arg1);
  }

  public static void Show_Color_Name_Count(out int arg0) {
    HCSPINVOKE.Show_Color_Name_Count(out arg0);
  }

  /// <summary>
  /// An int and two StringBuilders. Show_Conditional_Style below has the identical shape and
  /// forwards to its own HCSPINVOKE method.
  /// </summary>
  public static void Show_Conditional_Include(int arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Conditional_Include(arg0, arg1, arg2);
  }

  public static void Show_Conditional_Style(int arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Conditional_Style(arg0, arg1, arg2);
  }

  public static void Show_Conditions(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Conditions(arg0);
  }

  public static void Show_Conditions_Length(out int arg0) {
    HCSPINVOKE.Show_Conditions_Length(out arg0);
  }

  public static void Show_Contents_Count(out int arg0) {
    HCSPINVOKE.Show_Contents_Count(out arg0);
  }

  /// <summary>
  /// An int in and four out floats back. No float is normalised or checked before being handed to
  /// the caller.
  /// </summary>
  public static void Show_Cutting_Plane(int arg0, out float arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_Cutting_Plane(arg0, out arg1, out arg2, out arg3, out arg4);
  }

  /// <summary>
  /// An out int and a caller-allocated float array. Show_Cutting_Section_Count takes the same int
  /// and returns a single out int.
  /// </summary>
  public static void Show_Cutting_Section(int arg0, out int arg1, float[] arg2) {
    HCSPINVOKE.Show_Cutting_Section(arg0, out arg1, arg2);
  }

  public static void Show_Cutting_Section_Count(int arg0, out int arg1) {
    HCSPINVOKE.Show_Cutting_Section_Count(arg0, out arg1);
  }

  /// <summary>
  /// Mixes two float arrays, an out float and a StringBuilder after the int. Each is forwarded by
  /// position.
  /// </summary>
  public static void Show_Cylinder(int arg0, float[] arg1, float[] arg2, out float arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.Show_Cylinder(arg0, arg1, arg2, out arg3, arg4);
  }

  /// <summary>
  /// Two immutable strings are input only, and the StringBuilder arg2 is where any text result can
  /// land. The _By_Key variant swaps the first string for an int.
  /// </summary>
  public static void Show_Device_Info(string arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Device_Info(arg0, arg1, arg2);
  }

  public static void Show_Device_Info_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Device_Info_By_Key(arg0, arg1, arg2);
  }

  public static void Show_Distant_Light(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Distant_Light(arg0, out arg1, out arg2, out arg3);
  }

  /// <summary>
  /// Takes a single int and returns nothing, so this wrapper gives the caller no result channel.
  /// </summary>
  public static void Show_Driver(int arg0) {
    HCSPINVOKE.Show_Driver(arg0);
  }

  public static void Show_Driver_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Driver_Options(arg0);
  }

  public static void Show_Edge_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Edge_Pattern(arg0);
  }

  public static void Show_Edge_Pattern_Explicit(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Edge_Pattern_Explicit(arg0);
  }

  public static void Show_Edge_Weight(out float arg0) {
    HCSPINVOKE.Show_Edge_Weight(out arg0);
  }

  public static void Show_Ellipse(int arg0, float[] arg1, float[] arg2, float[] arg3) {
    HCSPINVOKE.Show_Ellipse(arg0, arg1, arg2, arg3);
  }

  public static void Show_Elliptical_Arc(int arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5) {
    HCSPINVOKE.Show_Elliptical_Arc(arg0, arg1, arg2, arg3, out arg4, out arg5);
  }

  /// <summary>
  /// Returns the callee's bool directly. The StringBuilder is filled or left as the callee decides.
  /// </summary>
  public static bool Show_Environment(string arg0, System.Text.StringBuilder arg1) {
    bool ret = HCSPINVOKE.Show_Environment(arg0, arg1);
    return ret;
  }

  /// <summary>
  /// Combines a bool return with a StringBuilder and two out ints. The out ints are assigned
  /// whatever the bool is.
  /// </summary>
  public static bool Show_Error(System.Text.StringBuilder arg0, out int arg1, out int arg2) {
    bool ret = HCSPINVOKE.Show_Error(arg0, out arg1, out arg2);
    return ret;
  }

  public static void Show_Error_Handler_Count(out int arg0) {
    HCSPINVOKE.Show_Error_Handler_Count(out arg0);
  }

  public static void Show_Event(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Event(arg0);
  }

  /// <summary>
  /// Returns an int rather than a bool, passed back unchanged, so the meaning of its values is
  /// defined by HCSPINVOKE.Show_Existence alone.
  /// </summary>
  public static int Show_Existence(string arg0) {
    int ret = HCSPINVOKE.Show_Existence(arg0);
    return ret;
  }

  public static int Show_Existence_By_Key(int arg0, string arg1) {
    int ret = HCSPINVOKE.Show_Existence_By_Key(arg0, arg1);
    return ret;
  }

  /// <summary>
  /// Takes a byte[] where Show_Existence takes a string. No encoding happens here, so the caller
  /// must supply bytes already in the form HCSPINVOKE.Show_Existence_Unicode expects.
  /// </summary>
  public static int Show_Existence_Unicode(byte[] arg0) {
    int ret = HCSPINVOKE.Show_Existence_Unicode(arg0);
    return ret;
  }

  /// <summary>
  /// Same as Show_Existence_Unicode with an int arg0 in front. The int result is returned
  /// untouched.
  /// </summary>
  public static int Show_Existence_Unicode_By_K(int arg0, byte[] arg1) {
    int ret = HCSPINVOKE.Show_Existence_Unicode_By_K(arg0, arg1);
    return ret;
  }

  public static void Show_Exit_Handler_Count(out int arg0) {
    HCSPINVOKE.Show_Exit_Handler_Count(out arg0);
  }

  /// <summary>
  /// Two strings and a float array go in, and two StringBuilders follow. The _By_Key form inserts
  /// an int before all of them.
  /// </summary>
  public static void Show_Explicit_Color(string arg0, string arg1, float[] arg2, 
					 System.Text.StringBuilder arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.Show_Explicit_Color(arg0, arg1, arg2, arg3, arg4);
  }

  public static void Show_Explicit_Color_By_Key(int arg0, string arg1, string arg2, float[] arg3, System.Text.StringBuilder arg4, System.Text.StringBuilder arg5) {
    HCSPINVOKE.Show_Explicit_Color_By_Key(arg0, arg1, arg2, arg3, arg4, arg5);
  }

  public static void Show_Face_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Face_Pattern(arg0);
  }

  /// <summary>
  /// An out int and a caller-allocated int[]. Show_Faces_Count below reports one out int and has no
  /// array.
  /// </summary>
  public static void Show_Faces(out int arg0, int[] arg1) {
    HCSPINVOKE.Show_Faces(out arg0, arg1);
  }

  public static void Show_Faces_Count(out int arg0) {
    HCSPINVOKE.Show_Faces_Count(out arg0);
  }

  /// <summary>
  /// A string, StringBuilder, out int and byte[] are forwarded in that order. The byte array is
  /// passed by reference, so the callee can write into it.
  /// </summary>
  public static void Show_Font(string arg0, System.Text.StringBuilder arg1, out int arg2, byte[] arg3) {
    HCSPINVOKE.Show_Font(arg0, arg1, out arg2, arg3);
  }

  public static void Show_Font_Count(out int arg0) {
    HCSPINVOKE.Show_Font_Count(out arg0);
  }

  /// <summary>
  /// Three immutable strings in and one StringBuilder out. Show_Font_Info_By_Path replaces the
  /// first string with an int and an int[].
  /// </summary>
  public static void Show_Font_Info(string arg0, string arg1, string arg2, 
				    System.Text.StringBuilder arg3) {
    HCSPINVOKE.Show_Font_Info(arg0, arg1, arg2, arg3);
  }

  public static void Show_Font_Info_By_Path(int arg0, int[] arg1, string arg2, string arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.Show_Font_Info_By_Path(arg0, arg1, arg2, arg3, arg4);
  }

  public static void Show_Font_Size(string arg0, System.Text.StringBuilder arg1, out int arg2) {
    HCSPINVOKE.Show_Font_Size(arg0, arg1, out arg2);
  }

  public static void Show_Geometry_Options(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Geometry_Options(arg0, arg1);
  }

  /// <summary>
  /// Passes a byte[] after an int and a string. Nothing is copied or pinned by this wrapper itself.
  /// </summary>
  public static void Show_Geometry_Pointer(int arg0, string arg1, byte[] arg2) {
    HCSPINVOKE.Show_Geometry_Pointer(arg0, arg1, arg2);
  }

  /// <summary>
  /// Uses sbyte[], signed bytes, unlike the byte[] in Show_Font. C# has no implicit conversion
  /// between the two array types, so callers must allocate the exact element type.
  /// </summary>
  public static void Show_Glyph(string arg0, sbyte[] arg1) {
    HCSPINVOKE.Show_Glyph(arg0, arg1);
  }

  public static void Show_Glyph_Count(out int arg0) {
    HCSPINVOKE.Show_Glyph_Count(out arg0);
  }

  /// <summary>
  /// A string in and one out int. Show_Line_Style_Size later has the same shape.
  /// </summary>
  public static void Show_Glyph_Size(string arg0, out int arg1) {
    HCSPINVOKE.Show_Glyph_Size(arg0, out arg1);
  }

  /// <summary>
  /// The int and StringBuilder come first, then three float arrays and two out ints, seven
  /// arguments forwarded strictly by position.
  /// </summary>
  public static void Show_Grid(int arg0, System.Text.StringBuilder arg1, float[] arg2, float[] arg3, float[] arg4, out int arg5, out int arg6) {
    HCSPINVOKE.Show_Grid(arg0, arg1, arg2, arg3, arg4, out arg5, out arg6);
  }

  public static void Show_Handedness(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Handedness(arg0);
  }

  public static void Show_Heuristics(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Heuristics(arg0);
  }

  /// <summary>
  /// Eight arguments: out floats at arg1 to arg3, a StringBuilder at arg4, out ints at arg5 and
  /// arg6, and a byte[] at arg7. Show_Image_Size below matches the first seven exactly and drops
  /// the byte array.
  /// </summary>
  public static void Show_Image(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4, out int arg5, out int arg6, byte[] arg7) {
    HCSPINVOKE.Show_Image(arg0, out arg1, out arg2, out arg3, arg4, out arg5, out arg6, arg7);
  }

  public static void Show_Image_Name(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Image_Name(arg0, arg1);
  }

  public static void Show_Image_Size(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4, out int arg5, out int arg6) {
    HCSPINVOKE.Show_Image_Size(arg0, out arg1, out arg2, out arg3, arg4, out arg5, out arg6);
  }

  public static void Show_Include_Segment(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Include_Segment(arg0, arg1);
  }

  /// <summary>
  /// One int in and six out floats. Show_Infinite_Ray and Show_Line below share this exact
  /// signature, so only the method name selects the callee.
  /// </summary>
  public static void Show_Infinite_Line(int arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5, out float arg6) {
    HCSPINVOKE.Show_Infinite_Line(arg0, out arg1, out arg2, out arg3, out arg4, out arg5, out arg6);
  }

  public static void Show_Infinite_Ray(int arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5, out float arg6) {
    HCSPINVOKE.Show_Infinite_Ray(arg0, out arg1, out arg2, out arg3, out arg4, out arg5, out arg6);
  }

  /// <summary>
  /// Ten arguments with ints interleaved between arrays: arg1 float[], arg3 int[], arg5 float[] and
  /// arg7 int[]. The ints are not compared with any array's Length here, and the int return plus
  /// the two out ints are passed back unchanged.
  /// </summary>
  public static int Show_Intersect_Polyline_Size(int arg0, float[] arg1, int arg2, 
						 int[] arg3, int arg4, float[] arg5, int arg6, int[] arg7, out int arg8, out int arg9) {
    int ret = HCSPINVOKE.Show_Intersect_Polyline_Size(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, out arg8, out arg9);
    return ret;
  }

  public static void Show_Key_Status(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Key_Status(arg0, arg1);
  }

  public static void Show_Key_Type(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Key_Type(arg0, arg1);
  }

  /// <summary>
  /// Two ints precede the StringBuilder. Both are forwarded without range checks.
  /// </summary>
  public static void Show_LOD_Type(int arg0, int arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_LOD_Type(arg0, arg1, arg2);
  }

  public static void Show_Line(int arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5, out float arg6) {
    HCSPINVOKE.Show_Line(arg0, out arg1, out arg2, out arg3, out arg4, out arg5, out arg6);
  }

  public static void Show_Line_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Line_Pattern(arg0);
  }

  public static void Show_Line_Pattern_Explicit(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Line_Pattern_Explicit(arg0);
  }

  public static void Show_Line_Style(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Line_Style(arg0, arg1);
  }

  public static void Show_Line_Style_Count(out int arg0) {
    HCSPINVOKE.Show_Line_Style_Count(out arg0);
  }

  public static void Show_Line_Style_Size(string arg0, out int arg1) {
    HCSPINVOKE.Show_Line_Style_Size(arg0, out arg1);
  }

  public static void Show_Line_Weight(out float arg0) {
    HCSPINVOKE.Show_Line_Weight(out arg0);
  }

  /// <summary>
  /// Same int-plus-three-out-floats shape as Show_Distant_Light and Show_Marker, each forwarded to
  /// its own HCSPINVOKE method.
  /// </summary>
  public static void Show_Local_Light(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Local_Light(arg0, out arg1, out arg2, out arg3);
  }

  public static void Show_Local_Texture(string arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Local_Texture(arg0, arg1);
  }

  public static void Show_Location(out float arg0, out float arg1) {
    HCSPINVOKE.Show_Location(out arg0, out arg1);
  }

  /// <summary>
  /// Three StringBuilders and an out int. All four are filled by the callee, and this wrapper reads
  /// none of them.
  /// </summary>
  public static void Show_Location_Source(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out int arg3) {
    HCSPINVOKE.Show_Location_Source(arg0, arg1, arg2, out arg3);
  }

  public static void Show_Location_Status(out int arg0) {
    HCSPINVOKE.Show_Location_Status(out arg0);
  }

  public static void Show_Marker(int arg0, out float arg1, out float arg2, out float arg3) {
    HCSPINVOKE.Show_Marker(arg0, out arg1, out arg2, out arg3);
  }

  public static void Show_Marker_Size(out float arg0) {
    HCSPINVOKE.Show_Marker_Size(out arg0);
  }

  public static void Show_Marker_Size_By_Key(int arg0, out float arg1) {
    HCSPINVOKE.Show_Marker_Size_By_Key(arg0, out arg1);
  }

  public static void Show_Marker_Symbol(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Marker_Symbol(arg0);
  }

  public static void Show_Marker_Symbol_By_Key(int arg0, System.Text.StringBuilder arg1) {
    HCSPINVOKE.Show_Marker_Symbol_By_Key(arg0, arg1);
  }

  /// <summary>
  /// Two out ints and no inputs. The values are returned as produced, with no unit conversion.
  /// </summary>
  public static void Show_Memory_Usage(out int arg0, out int arg1) {
    HCSPINVOKE.Show_Memory_Usage(out arg0, out arg1);
  }

  /// <summary>
  /// Two out ints followed by a caller-allocated float array. Show_Mesh_Size takes the same int and
  /// has the same two out ints but no array.
  /// </summary>
  public static void Show_Mesh(int arg0, out int arg1, out int arg2, float[] arg3) {
    HCSPINVOKE.Show_Mesh(arg0, out arg1, out arg2, arg3);
  }

  public static void Show_Mesh_Size(int arg0, out int arg1, out int arg2) {
    HCSPINVOKE.Show_Mesh_Size(arg0, out arg1, out arg2);
  }

  public static void Show_Metafile(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Metafile(arg0);
  }

  /// <summary>
  /// A single float array is the only channel. Its length is not checked here, and the _By_Key form
  /// adds a leading int.
  /// </summary>
  public static void Show_Modelling_Matrix(float[] arg0) {
    HCSPINVOKE.Show_Modelling_Matrix(arg0);
  }

  public static void Show_Modelling_Matrix_By_Key(int arg0, float[] arg1) {
    HCSPINVOKE.Show_Modelling_Matrix_By_Key(arg0, arg1);
  }

  /// <summary>
  /// One int in, two out ints, then five caller-allocated float arrays. Show_NURBS_Curve_Count
  /// reports three out ints and Show_NURBS_Curve_Size reports four.
  /// </summary>
  public static void Show_NURBS_Curve(int arg0, out int arg1, out int arg2, float[] arg3, 
				      float[] arg4, float[] arg5, float[] arg6, float[] arg7) {
    HCSPINVOKE.Show_NURBS_Curve(arg0, out arg1, out arg2, arg3, arg4, arg5, arg6, arg7);
  }

  public static void Show_NURBS_Curve_Count(int arg0, out int arg1, out int arg2, out int arg3) {
    HCSPINVOKE.Show_NURBS_Curve_Count(arg0, out arg1, out arg2, out arg3);
  }

  public static void Show_NURBS_Curve_Size(int arg0, out int arg1, out int arg2, out int arg3, out int arg4) {
    HCSPINVOKE.Show_NURBS_Curve_Size(arg0, out arg1, out arg2, out arg3, out arg4);
  }

  /// <summary>
  /// Four out ints precede four float arrays. Show_NURBS_Surface_Size below takes the same int and
  /// returns seven out ints.
  /// </summary>
  public static void Show_NURBS_Surface(int arg0, out int arg1, out int arg2, out int arg3, out int arg4, 
					float[] arg5, float[] arg6, float[] arg7, float[] arg8) {
    HCSPINVOKE.Show_NURBS_Surface(arg0, out arg1, out arg2, out arg3, out arg4, arg5, arg6, arg7, arg8);
  }

  public static void Show_NURBS_Surface_Size(int arg0, out int arg1, out int arg2, out int arg3, out int arg4, 
					     out int arg5, out int arg6, out int arg7) {
    HCSPINVOKE.Show_NURBS_Surface_Size(arg0, out arg1, out arg2, out arg3, out arg4, out arg5, out arg6, out arg7);
  }

  public static void Show_Net_Callback(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Callback(arg0);
  }

  /// <summary>
  /// Has exactly the parameter list of Show_Camera and forwards to HCSPINVOKE.Show_Net_Camera. Most
  /// Show_Net_ methods here mirror a non-Net method's signature in the same way.
  /// </summary>
  public static void Show_Net_Camera(float[] arg0, float[] arg1, float[] arg2, out float arg3, out float arg4, System.Text.StringBuilder arg5) {
    HCSPINVOKE.Show_Net_Camera(arg0, arg1, arg2, out arg3, out arg4, arg5);
  }

  public static void Show_Net_Camera_By_Volume(System.Text.StringBuilder arg0, 
					       out float arg1, out float arg2, out float arg3, out float arg4) {
    HCSPINVOKE.Show_Net_Camera_By_Volume(arg0, out arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_Net_Camera_Field(out float arg0, out float arg1) {
    HCSPINVOKE.Show_Net_Camera_Field(out arg0, out arg1);
  }

  /// <summary>
  /// The bool and out float follow the Show_Camera_Near_Limit pattern: both are returned unchanged.
  /// </summary>
  public static bool Show_Net_Camera_Near_Limit(out float arg0) {
    bool ret = HCSPINVOKE.Show_Net_Camera_Near_Limit(out arg0);
    return ret;
  }

  public static void Show_Net_Camera_Position(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Net_Camera_Position(out arg0, out arg1, out arg2);
  }

  public static void Show_Net_Camera_Projection(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Camera_Projection(arg0);
  }

  public static void Show_Net_Camera_Target(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Net_Camera_Target(out arg0, out arg1, out arg2);
  }

  public static void Show_Net_Camera_Up_Vector(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Net_Camera_Up_Vector(out arg0, out arg1, out arg2);
  }

  /// <summary>
  /// Same two out ints, float array and StringBuilder as Show_Clip_Region, in the same order.
  /// </summary>
  public static void Show_Net_Clip_Region(out int arg0, out int arg1, float[] arg2, System.Text.StringBuilder arg3) {
    HCSPINVOKE.Show_Net_Clip_Region(out arg0, out arg1, arg2, arg3);
  }

  public static void Show_Net_Clip_Region_Size(out int arg0, out int arg1, System.Text.StringBuilder arg2) {
    HCSPINVOKE.Show_Net_Clip_Region_Size(out arg0, out arg1, arg2);
  }

  public static void Show_Net_Color(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Color(arg0);
  }

  public static void Show_Net_Color_By_Index(System.Text.StringBuilder arg0, out int arg1) {
    HCSPINVOKE.Show_Net_Color_By_Index(arg0, out arg1);
  }

  /// <summary>
  /// Two StringBuilders and three out floats, matching Show_Color_By_Value position for position.
  /// </summary>
  public static void Show_Net_Color_By_Value(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, out float arg2, 
					     out float arg3, out float arg4) {
    HCSPINVOKE.Show_Net_Color_By_Value(arg0, arg1, out arg2, out arg3, out arg4);
  }

  public static void Show_Net_Color_Map(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Color_Map(arg0);
  }

  public static void Show_Net_Color_Map_By_Value(System.Text.StringBuilder arg0, out int arg1, float[] arg2) {
    HCSPINVOKE.Show_Net_Color_Map_By_Value(arg0, out arg1, arg2);
  }

  public static void Show_Net_Color_Map_Count(out int arg0) {
    HCSPINVOKE.Show_Net_Color_Map_Count(out arg0);
  }

  public static void Show_Net_Color_Map_Length(out int arg0) {
    HCSPINVOKE.Show_Net_Color_Map_Length(out arg0);
  }

  public static void Show_Net_Conditions(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Conditions(arg0);
  }

  public static void Show_Net_Conditions_Length(out int arg0) {
    HCSPINVOKE.Show_Net_Conditions_Length(out arg0);
  }

  /// <summary>
  /// Takes an int and returns void, like Show_Driver, so the caller receives nothing back.
  /// </summary>
  public static void Show_Net_Driver(int arg0) {
    HCSPINVOKE.Show_Net_Driver(arg0);
  }

  public static void Show_Net_Driver_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Driver_Options(arg0);
  }

  public static void Show_Net_Edge_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Edge_Pattern(arg0);
  }

  public static void Show_Net_Edge_Pattern_Explic(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Edge_Pattern_Explic(arg0);
  }

  public static void Show_Net_Edge_Weight(out float arg0) {
    HCSPINVOKE.Show_Net_Edge_Weight(out arg0);
  }

  /// <summary>
  /// Two strings, a float array and two StringBuilders, the same order as Show_Explicit_Color.
  /// </summary>
  public static void Show_Net_Explicit_Color(string arg0, 
					     string arg1, float[] arg2, System.Text.StringBuilder arg3, System.Text.StringBuilder arg4) {
    HCSPINVOKE.Show_Net_Explicit_Color(arg0, arg1, arg2, arg3, arg4);
  }

  public static void Show_Net_Face_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Face_Pattern(arg0);
  }

  public static void Show_Net_Handedness(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Handedness(arg0);
  }

  public static void Show_Net_Heuristics(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Heuristics(arg0);
  }

  public static void Show_Net_Line_Pattern(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Line_Pattern(arg0);
  }

  public static void Show_Net_Line_Pattern_Explic(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Line_Pattern_Explic(arg0);
  }

  public static void Show_Net_Line_Weight(out float arg0) {
    HCSPINVOKE.Show_Net_Line_Weight(out arg0);
  }

  public static void Show_Net_Marker_Size(out float arg0) {
    HCSPINVOKE.Show_Net_Marker_Size(out arg0);
  }

  public static void Show_Net_Marker_Symbol(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Marker_Symbol(arg0);
  }

  public static void Show_Net_Metafile(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Metafile(arg0);
  }

  /// <summary>
  /// One float array, as in Show_Modelling_Matrix. The caller allocates it and the wrapper does not
  /// size it.
  /// </summary>
  public static void Show_Net_Modelling_Matrix(float[] arg0) {
    HCSPINVOKE.Show_Net_Modelling_Matrix(arg0);
  }

  /// <summary>
  /// Three out floats with no inputs, forwarded to HCSPINVOKE.Show_Net_Normal.
  /// </summary>
  public static void Show_Net_Normal(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Net_Normal(out arg0, out arg1, out arg2);
  }

  public static void Show_Net_Rendering_Options(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Rendering_Options(arg0);
  }

  public static void Show_Net_Selectability(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Selectability(arg0);
  }

  public static void Show_Net_Streaming_Mode(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Streaming_Mode(arg0);
  }

  public static void Show_Net_Text_Alignment(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Text_Alignment(arg0);
  }

  public static void Show_Net_Text_Font(System.Text.StringBuilder arg0) {
    HCSPINVOKE.Show_Net_Text_Font(arg0);
  }

  public static void Show_Net_Text_Path(out float arg0, out float arg1, out float arg2) {
    HCSPINVOKE.Show_Net_Text_Path(out arg0, out arg1, out arg2);
  }

  public static void Show_Net_Text_Size(out float arg0) {
    HCSPINVOKE.Show_Net_Text_Size(out arg0);
  }

  public static void Show_Net_Text_Spacing(out float arg0) {
    HCSPINVOKE.Show_Net_Text_Spacing(out arg0);
  }

  /// <summary>
  /// A string, a StringBuilder and an out int, the same shape as Show_Font_Size.
  /// </summary>
  public static void Show_Net_Texture(string arg0, 
				      System.Text.StringBuilder arg1, out int arg2) {
    HCSPINVOKE.Show_Net_Texture(arg0, arg1, out arg2);
  }

  public static void Show_Net_Texture_Matrix(float[] arg0) {
    HCSPINVOKE.Show_Net_Texture_Matrix(arg0);
  }

  /// <summary>
  /// Reports a single out int and takes no input.
  /// </summary>
  public static void Show_Net_Unicode_Opt_Length(out int arg0) {
    HCSPINVOKE.Show_Net_Unicode_Opt_Length(out arg0);
  }

  /// <summary>
  /// The result arrives in a caller-allocated byte[] rather than a StringBuilder. This wrapper does
  /// no decoding, so interpreting the bytes is left to the caller.
  /// </summary>
  public static void Show_Net_Unicode_Options(byte[] arg0) {
    HCSPINVOKE.Show_Net_Unicode_Options(arg0);
  }

}
