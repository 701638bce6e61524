// Stands in for the native HOOPS 3D toolkit (not available here): the entry points behind the HCS
// methods of the .NET wrapper. Entries the stand-in does not model (rendering, attributes, options)
// do nothing and leave out-values at their defaults.
// The entries ObnoLio works through (segments, shells, contents search) are in HCSPINVOKE.Database.cs.
using System;

internal static partial class HCSPINVOKE {
  /// <summary>
  /// The QSet_ entries ignore the segment name and the value, while HOOPS sets the attribute on the
  /// named segment.
  /// </summary>
  public static void QSet_Streaming_Mode(string arg0, string arg1) { }
  public static void QSet_Text_Alignment(string arg0, string arg1) { }
  public static void QSet_Text_Font(string arg0, string arg1) { }
  public static void QSet_Text_Path(string arg0, double arg1, double arg2, double arg3) { }
  public static void QSet_Text_Size(string arg0, double arg1) { }
  public static void QSet_Text_Spacing(string arg0, double arg1) { }
  public static void QSet_Texture_Matrix(string arg0, float[] arg1) { }
  public static void QSet_Unicode_Options(string arg0, byte[] arg1) { }
  public static void QSet_User_Data(string arg0, int arg1, byte[] arg2, int arg3) { }
  public static void QSet_User_Index(string arg0, int arg1, int arg2) { }
  public static void QSet_User_Option_By_Index(string arg0, int arg1, byte[] arg2) { }
  public static void QSet_User_Options(string arg0, string arg1) { }
  public static void QSet_User_Value(string arg0, int arg1) { }
  public static void QSet_Variable_Edge_Weight(string arg0, string arg1) { }
  public static void QSet_Variable_Line_Weight(string arg0, string arg1) { }
  public static void QSet_Variable_Marker_Size(string arg0, string arg1) { }
  public static void QSet_Visibility(string arg0, string arg1) { }
  public static void QSet_Window(string arg0, double arg1, double arg2, double arg3, double arg4) { }
  public static void QSet_Window_Frame(string arg0, string arg1) { }
  public static void QSet_Window_Pattern(string arg0, string arg1) { }
  /// <summary>
  /// Gives false and leaves both corner arrays as the caller passed them, even for a segment that
  /// holds shells; HOOPS reports the bounding box of the segment's geometry.
  /// </summary>
  public static bool QShow_Bounding_Cuboid(string arg0, float[] arg1, float[] arg2) { return default(bool); }
  public static void QShow_Bounding_Info(string arg0, System.Text.StringBuilder arg1) { }
  public static bool QShow_Bounding_Sphere(string arg0, float[] arg1, out float arg2) { arg2 = default; return default(bool); }
  public static void QShow_Callback(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Camera(string arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5, System.Text.StringBuilder arg6) { arg4 = default; arg5 = default; }
  public static void QShow_Camera_By_Volume(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4, out float arg5) { arg2 = default; arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_Camera_Field(string arg0, out float arg1, out float arg2) { arg1 = default; arg2 = default; }
  public static bool QShow_Camera_Near_Limit(string arg0, out float arg1) { arg1 = default; return default(bool); }
  public static void QShow_Camera_Position(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Camera_Projection(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Camera_Target(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Camera_Up_Vector(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Clip_Region(string arg0, out int arg1, out int arg2, float[] arg3, System.Text.StringBuilder arg4) { arg1 = default; arg2 = default; }
  public static void QShow_Clip_Region_Size(string arg0, out int arg1, out int arg2, System.Text.StringBuilder arg3) { arg1 = default; arg2 = default; }
  public static void QShow_Color(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Color_By_Index(string arg0, System.Text.StringBuilder arg1, out int arg2) { arg2 = default; }
  public static void QShow_Color_By_Value(string arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) { arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_Color_Map(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Color_Map_By_Value(string arg0, System.Text.StringBuilder arg1, out int arg2, float[] arg3) { arg2 = default; }
  public static void QShow_Color_Map_Count(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Color_Map_Length(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Conditions(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Conditions_Length(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Driver(string arg0, int arg1) { }
  public static void QShow_Driver_Options(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Edge_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Edge_Weight(string arg0, out float arg1) { arg1 = default; }
  /// <summary>
  /// Always 0, even when the named segment exists in the tree kept by HCSPINVOKE.Database.cs; HOOPS
  /// counts what the filter names in that segment.
  /// </summary>
  public static int QShow_Existence(string arg0, string arg1) { return default(int); }
  public static int QShow_Existence_Unicode(string arg0, byte[] arg1) { return default(int); }
  public static void QShow_Explicit_Color(string arg0, string arg1, string arg2, float[] arg3, System.Text.StringBuilder arg4, System.Text.StringBuilder arg5) { }
  public static void QShow_Face_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Handedness(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Heuristics(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Line_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Line_Weight(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Marker_Size(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Marker_Symbol(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Metafile(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Modelling_Matrix(string arg0, float[] arg1) { }
  public static void QShow_Net_Callback(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Camera(string arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5, System.Text.StringBuilder arg6) { arg4 = default; arg5 = default; }
  public static void QShow_Net_Camera_By_Volume(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4, out float arg5) { arg2 = default; arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_Net_Camera_Field(string arg0, out float arg1, out float arg2) { arg1 = default; arg2 = default; }
  public static bool QShow_Net_Camera_Near_Limit(string arg0, out float arg1) { arg1 = default; return default(bool); }
  public static void QShow_Net_Camera_Position(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Net_Camera_Projection(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Camera_Target(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Net_Camera_Up_Vector(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Net_Clip_Region(string arg0, out int arg1, out int arg2, float[] arg3, System.Text.StringBuilder arg4) { arg1 = default; arg2 = default; }
  public static void QShow_Net_Clip_Region_Size(string arg0, out int arg1, out int arg2, System.Text.StringBuilder arg3) { arg1 = default; arg2 = default; }
  public static void QShow_Net_Color(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Color_By_Index(string arg0, System.Text.StringBuilder arg1, out int arg2) { arg2 = default; }
  public static void QShow_Net_Color_By_Value(string arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) { arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_Net_Color_Map(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Color_Map_By_Value(string arg0, System.Text.StringBuilder arg1, out int arg2, float[] arg3) { arg2 = default; }
  public static void QShow_Net_Color_Map_Count(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_Color_Map_Length(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_Conditions(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Conditions_Length(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_Driver(string arg0, int arg1) { }
  public static void QShow_Net_Driver_Options(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Edge_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Edge_Weight(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Net_Explicit_Color(string arg0, string arg1, string arg2, float[] arg3, System.Text.StringBuilder arg4, System.Text.StringBuilder arg5) { }
  public static void QShow_Net_Face_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Handedness(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Heuristics(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Line_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Line_Weight(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Net_Marker_Size(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Net_Marker_Symbol(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Metafile(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Modelling_Matrix(string arg0, float[] arg1) { }
  public static void QShow_Net_Rendering_Options(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Selectability(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Streaming_Mode(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Text_Alignment(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Text_Font(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Text_Path(string arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void QShow_Net_Text_Size(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Net_Text_Spacing(string arg0, out float arg1) { arg1 = default; }
  public static void QShow_Net_Texture(string arg0, string arg1, System.Text.StringBuilder arg2, out int arg3) { arg3 = default; }
  public static void QShow_Net_Texture_Matrix(string arg0, float[] arg1) { }
  public static void QShow_Net_Unicode_Opt_Length(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_Unicode_Options(string arg0, byte[] arg1) { }
  public static void QShow_Net_User_Index_Count(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_User_Indices(string arg0, out int arg1, out int arg2, byte[] arg3) { arg1 = default; arg2 = default; }
  public static void QShow_Net_User_Opt_Length(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_User_Options(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_User_Value(string arg0, out int arg1) { arg1 = default; }
  public static void QShow_Net_Var_Edge_Weight(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Var_Line_Weight(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Var_Marker_Size(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Visibility(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Window(string arg0, out float arg1, out float arg2, out float arg3, out float arg4) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void QShow_Net_Window_Frame(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Net_Window_Pattern(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_One_Callback(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Callback_With_Data(string arg0, string arg1, System.Text.StringBuilder arg2, byte[] arg3) { }
  public static void QShow_One_Color(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Color_By_Index(string arg0, string arg1, out int arg2) { arg2 = default; }
  public static void QShow_One_Color_By_Value(string arg0, string arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) { arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_One_Color_Map(string arg0, int arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Color_Map_By_Value(string arg0, int arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) { arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_One_Condition(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Driver_Option(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Heuristic(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Metafile(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Callback(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Callback_WD(string arg0, string arg1, System.Text.StringBuilder arg2, byte[] arg3) { }
  public static void QShow_One_Net_Color(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Color_By_Index(string arg0, string arg1, out int arg2) { arg2 = default; }
  public static void QShow_One_Net_Color_By_Value(string arg0, string arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) { arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_One_Net_Color_Map(string arg0, int arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Color_Map_By_V(string arg0, int arg1, System.Text.StringBuilder arg2, out float arg3, out float arg4, out float arg5) { arg3 = default; arg4 = default; arg5 = default; }
  public static void QShow_One_Net_Condition(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Driver_Option(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Heuristic(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Metafile(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Rendering_Opti(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Selectability(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Text_Font(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Texture(string arg0, string arg1, string arg2, System.Text.StringBuilder arg3) { }
  public static void QShow_One_Net_Uni_Opt_Len(string arg0, byte[] arg1, out int arg2) { arg2 = default; }
  public static void QShow_One_Net_Unicode_Opt(string arg0, byte[] arg1, byte[] arg2) { }
  public static int QShow_One_Net_User_Data(string arg0, int arg1, byte[] arg2, int arg3) { return default(int); }
  public static bool QShow_One_Net_User_Index(string arg0, int arg1, out int arg2) { arg2 = default; return default(bool); }
  public static void QShow_One_Net_User_Opt_Len(string arg0, string arg1, out int arg2) { arg2 = default; }
  public static void QShow_One_Net_User_Option(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Net_Visibility(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Rendering_Option(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Selectability(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Text_Font(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_Uni_Option_Length(string arg0, byte[] arg1, out int arg2) { arg2 = default; }
  public static void QShow_One_Unicode_Option(string arg0, byte[] arg1, byte[] arg2) { }
  public static int QShow_One_User_Data(string arg0, int arg1, byte[] arg2, int arg3) { return default(int); }
  public static bool QShow_One_User_Index(string arg0, int arg1, out int arg2) { arg2 = default; return default(bool); }
  public static void QShow_One_User_Option(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_One_User_Option_Length(string arg0, string arg1, out int arg2) { arg2 = default; }
  public static void QShow_One_Visibility(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void QShow_Priority_Range(string arg0, out int arg1, out int arg2) { arg1 = default; arg2 = default; }
  public static void QShow_Rendering_Options(string arg0, System.Text.StringBuilder arg1) { }
  public static void QShow_Selectability(string arg0, System.Text.StringBuilder arg1) { }
  /// <summary>
  /// Gives false and a zero radius and writes no center, even for a key whose segment holds shells;
  /// HOOPS reports a bounding sphere that encloses the geometry.
  /// </summary>
  public static bool Show_Bounding_Sphere_By_Key(int arg0, float[] arg1, out float arg2) { arg2 = default; return default(bool); }
  public static void Show_Button(System.Text.StringBuilder arg0) { }
  public static void Show_Button_Source(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, out int arg2) { arg2 = default; }
  public static void Show_Callback(System.Text.StringBuilder arg0) { }
  public static void Show_Callback_Name_Count(out int arg0) { arg0 = default; }
  /// <summary>
  /// Leaves the position, target and up arrays untouched and gives zero width and height; HOOPS
  /// reports the camera in effect for the open segment.
  /// </summary>
  public static void Show_Camera(float[] arg0, float[] arg1, float[] arg2, out float arg3, out float arg4, System.Text.StringBuilder arg5) { arg3 = default; arg4 = default; }
  public static void Show_Camera_By_Key(int arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5, System.Text.StringBuilder arg6) { arg4 = default; arg5 = default; }
  public static void Show_Camera_By_Volume(System.Text.StringBuilder arg0, out float arg1, out float arg2, out float arg3, out float arg4) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Camera_Field(out float arg0, out float arg1) { arg0 = default; arg1 = default; }
  public static void Show_Camera_Field_By_Key(int arg0, out float arg1, out float arg2) { arg1 = default; arg2 = default; }
  public static bool Show_Camera_Near_Limit(out float arg0) { arg0 = default; return default(bool); }
  public static bool Show_Camera_Near_Limit_By_K(int arg0, out float arg1) { arg1 = default; return default(bool); }
  public static void Show_Camera_Position(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Camera_Position_By_Key(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Camera_Projection(System.Text.StringBuilder arg0) { }
  public static void Show_Camera_Projection_By_K(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Camera_Target(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Camera_Target_By_Key(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Camera_Up_Vector(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Camera_Up_Vector_By_Key(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Character_Attribute_Cou(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Circle(int arg0, float[] arg1, float[] arg2, float[] arg3) { }
  public static void Show_Circle_By_Radius(int arg0, float[] arg1, out float arg2, float[] arg3) { arg2 = default; }
  public static void Show_Circular_Arc(int arg0, float[] arg1, float[] arg2, float[] arg3) { }
  public static bool Show_Circular_Center(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; return default(bool); }
  public static void Show_Circular_Chord(int arg0, float[] arg1, float[] arg2, float[] arg3) { }
  public static void Show_Circular_Wedge(int arg0, float[] arg1, float[] arg2, float[] arg3) { }
  public static void Show_Clip_Region(out int arg0, out int arg1, float[] arg2, System.Text.StringBuilder arg3) { arg0 = default; arg1 = default; }
  public static void Show_Clip_Region_Size(out int arg0, out int arg1, System.Text.StringBuilder arg2) { arg0 = default; arg1 = default; }
  public static void Show_Color(System.Text.StringBuilder arg0) { }
  public static void Show_Color_By_Index(System.Text.StringBuilder arg0, out int arg1) { arg1 = default; }
  public static void Show_Color_By_Key(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Color_By_Value(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) { arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Color_Map(System.Text.StringBuilder arg0) { }
  public static void Show_Color_Map_By_Value(System.Text.StringBuilder arg0, out int arg1, float[] arg2) { arg1 = default; }
  public static void Show_Color_Map_Count(out int arg0) { arg0 = default; }
  public static void Show_Color_Map_Length(out int arg0) { arg0 = default; }
  public static void Show_Color_Name(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Color_Name_Count(out int arg0) { arg0 = default; }
  public static void Show_Conditional_Include(int arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2) { }
  public static void Show_Conditional_Style(int arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2) { }
  public static void Show_Conditions(System.Text.StringBuilder arg0) { }
  public static void Show_Conditions_Length(out int arg0) { arg0 = default; }
  public static void Show_Cutting_Plane(int arg0, out float arg1, out float arg2, out float arg3, out float arg4) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Cutting_Section(int arg0, out int arg1, float[] arg2) { arg1 = default; }
  public static void Show_Cutting_Section_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Cylinder(int arg0, float[] arg1, float[] arg2, out float arg3, System.Text.StringBuilder arg4) { arg3 = default; }
  public static void Show_Device_Info(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_Device_Info_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) { }
  /// <summary>
  /// Gives zeros even for a key made by Insert_Distant_Light, whose direction the database does not
  /// keep; HOOPS returns the light's direction.
  /// </summary>
  public static void Show_Distant_Light(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Driver(int arg0) { }
  public static void Show_Driver_Options(System.Text.StringBuilder arg0) { }
  public static void Show_Edge_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Edge_Pattern_Explicit(System.Text.StringBuilder arg0) { }
  public static void Show_Edge_Weight(out float arg0) { arg0 = default; }
  public static void Show_Ellipse(int arg0, float[] arg1, float[] arg2, float[] arg3) { }
  public static void Show_Elliptical_Arc(int arg0, float[] arg1, float[] arg2, float[] arg3, out float arg4, out float arg5) { arg4 = default; arg5 = default; }
  public static bool Show_Environment(string arg0, System.Text.StringBuilder arg1) { return default(bool); }
  public static bool Show_Error(System.Text.StringBuilder arg0, out int arg1, out int arg2) { arg1 = default; arg2 = default; return default(bool); }
  public static void Show_Error_Handler_Count(out int arg0) { arg0 = default; }
  public static void Show_Event(System.Text.StringBuilder arg0) { }
  /// <summary>
  /// Always 0, even though HCSPINVOKE.Database.cs tracks the open segment and its contents; HOOPS
  /// counts what the filter names in the open segment.
  /// </summary>
  public static int Show_Existence(string arg0) { return default(int); }
  /// <summary>
  /// Gives 0 even for keys the database has registered; HOOPS counts what the filter names under
  /// the key.
  /// </summary>
  public static int Show_Existence_By_Key(int arg0, string arg1) { return default(int); }
  public static int Show_Existence_Unicode(byte[] arg0) { return default(int); }
  public static int Show_Existence_Unicode_By_K(int arg0, byte[] arg1) { return default(int); }
  public static void Show_Exit_Handler_Count(out int arg0) { arg0 = default; }
  public static void Show_Explicit_Color(string arg0, string arg1, float[] arg2, System.Text.StringBuilder arg3, System.Text.StringBuilder arg4) { }
  public static void Show_Explicit_Color_By_Key(int arg0, string arg1, string arg2, float[] arg3, System.Text.StringBuilder arg4, System.Text.StringBuilder arg5) { }
  public static void Show_Face_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Faces(out int arg0, int[] arg1) { arg0 = default; }
  public static void Show_Faces_Count(out int arg0) { arg0 = default; }
  public static void Show_Font(string arg0, System.Text.StringBuilder arg1, out int arg2, byte[] arg3) { arg2 = default; }
  public static void Show_Font_Count(out int arg0) { arg0 = default; }
  public static void Show_Font_Info(string arg0, string arg1, string arg2, System.Text.StringBuilder arg3) { }
  public static void Show_Font_Info_By_Path(int arg0, int[] arg1, string arg2, string arg3, System.Text.StringBuilder arg4) { }
  public static void Show_Font_Size(string arg0, System.Text.StringBuilder arg1, out int arg2) { arg2 = default; }
  public static void Show_Geometry_Options(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Geometry_Pointer(int arg0, string arg1, byte[] arg2) { }
  public static void Show_Glyph(string arg0, sbyte[] arg1) { }
  public static void Show_Glyph_Count(out int arg0) { arg0 = default; }
  public static void Show_Glyph_Size(string arg0, out int arg1) { arg1 = default; }
  public static void Show_Grid(int arg0, System.Text.StringBuilder arg1, float[] arg2, float[] arg3, float[] arg4, out int arg5, out int arg6) { arg5 = default; arg6 = default; }
  public static void Show_Handedness(System.Text.StringBuilder arg0) { }
  public static void Show_Heuristics(System.Text.StringBuilder arg0) { }
  /// <summary>
  /// Gives zeros and an empty buffer, because Insert_Image keeps no position, format, size or
  /// pixels; HOOPS returns the stored image.
  /// </summary>
  public static void Show_Image(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4, out int arg5, out int arg6, byte[] arg7) { arg1 = default; arg2 = default; arg3 = default; arg5 = default; arg6 = default; }
  public static void Show_Image_Name(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Image_Size(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4, out int arg5, out int arg6) { arg1 = default; arg2 = default; arg3 = default; arg5 = default; arg6 = default; }
  public static void Show_Include_Segment(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Infinite_Line(int arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5, out float arg6) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; arg6 = default; }
  public static void Show_Infinite_Ray(int arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5, out float arg6) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; arg6 = default; }
  public static int Show_Intersect_Polyline_Size(int arg0, float[] arg1, int arg2, int[] arg3, int arg4, float[] arg5, int arg6, int[] arg7, out int arg8, out int arg9) { arg8 = default; arg9 = default; return default(int); }
  /// <summary>
  /// Writes nothing, even for keys the database knows; HOOPS writes the key's status.
  /// </summary>
  public static void Show_Key_Status(int arg0, System.Text.StringBuilder arg1) { }
  /// <summary>
  /// Leaves the buffer as passed, although the database records a type for every key (segment,
  /// shell, mesh, text and so on); HOOPS writes the type of the key.
  /// </summary>
  public static void Show_Key_Type(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_LOD_Type(int arg0, int arg1, System.Text.StringBuilder arg2) { }
  public static void Show_Line(int arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5, out float arg6) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; arg6 = default; }
  public static void Show_Line_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Line_Pattern_Explicit(System.Text.StringBuilder arg0) { }
  public static void Show_Line_Style(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Line_Style_Count(out int arg0) { arg0 = default; }
  public static void Show_Line_Style_Size(string arg0, out int arg1) { arg1 = default; }
  public static void Show_Line_Weight(out float arg0) { arg0 = default; }
  public static void Show_Local_Light(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Local_Texture(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Location(out float arg0, out float arg1) { arg0 = default; arg1 = default; }
  public static void Show_Location_Source(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out int arg3) { arg3 = default; }
  public static void Show_Location_Status(out int arg0) { arg0 = default; }
  public static void Show_Marker(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Marker_Size(out float arg0) { arg0 = default; }
  public static void Show_Marker_Size_By_Key(int arg0, out float arg1) { arg1 = default; }
  public static void Show_Marker_Symbol(System.Text.StringBuilder arg0) { }
  public static void Show_Marker_Symbol_By_Key(int arg0, System.Text.StringBuilder arg1) { }
  /// <summary>
  /// Gives zeros for both amounts; HOOPS reports its own memory use.
  /// </summary>
  public static void Show_Memory_Usage(out int arg0, out int arg1) { arg0 = default; arg1 = default; }
  /// <summary>
  /// Gives zero counts and leaves the point array untouched, because KInsert_Mesh keeps none of the
  /// mesh; HOOPS returns the mesh's rows, columns and points.
  /// </summary>
  public static void Show_Mesh(int arg0, out int arg1, out int arg2, float[] arg3) { arg1 = default; arg2 = default; }
  public static void Show_Mesh_Size(int arg0, out int arg1, out int arg2) { arg1 = default; arg2 = default; }
  public static void Show_Metafile(System.Text.StringBuilder arg0) { }
  public static void Show_Modelling_Matrix(float[] arg0) { }
  public static void Show_Modelling_Matrix_By_Key(int arg0, float[] arg1) { }
  public static void Show_NURBS_Curve(int arg0, out int arg1, out int arg2, float[] arg3, float[] arg4, float[] arg5, float[] arg6, float[] arg7) { arg1 = default; arg2 = default; }
  public static void Show_NURBS_Curve_Count(int arg0, out int arg1, out int arg2, out int arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_NURBS_Curve_Size(int arg0, out int arg1, out int arg2, out int arg3, out int arg4) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_NURBS_Surface(int arg0, out int arg1, out int arg2, out int arg3, out int arg4, float[] arg5, float[] arg6, float[] arg7, float[] arg8) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_NURBS_Surface_Size(int arg0, out int arg1, out int arg2, out int arg3, out int arg4, out int arg5, out int arg6, out int arg7) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; arg6 = default; arg7 = default; }
  public static void Show_Net_Callback(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Camera(float[] arg0, float[] arg1, float[] arg2, out float arg3, out float arg4, System.Text.StringBuilder arg5) { arg3 = default; arg4 = default; }
  public static void Show_Net_Camera_By_Volume(System.Text.StringBuilder arg0, out float arg1, out float arg2, out float arg3, out float arg4) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Net_Camera_Field(out float arg0, out float arg1) { arg0 = default; arg1 = default; }
  public static bool Show_Net_Camera_Near_Limit(out float arg0) { arg0 = default; return default(bool); }
  public static void Show_Net_Camera_Position(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Net_Camera_Projection(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Camera_Target(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Net_Camera_Up_Vector(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Net_Clip_Region(out int arg0, out int arg1, float[] arg2, System.Text.StringBuilder arg3) { arg0 = default; arg1 = default; }
  public static void Show_Net_Clip_Region_Size(out int arg0, out int arg1, System.Text.StringBuilder arg2) { arg0 = default; arg1 = default; }
  public static void Show_Net_Color(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Color_By_Index(System.Text.StringBuilder arg0, out int arg1) { arg1 = default; }
  public static void Show_Net_Color_By_Value(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) { arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Net_Color_Map(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Color_Map_By_Value(System.Text.StringBuilder arg0, out int arg1, float[] arg2) { arg1 = default; }
  public static void Show_Net_Color_Map_Count(out int arg0) { arg0 = default; }
  public static void Show_Net_Color_Map_Length(out int arg0) { arg0 = default; }
  public static void Show_Net_Conditions(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Conditions_Length(out int arg0) { arg0 = default; }
  public static void Show_Net_Driver(int arg0) { }
  public static void Show_Net_Driver_Options(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Edge_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Edge_Pattern_Explic(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Edge_Weight(out float arg0) { arg0 = default; }
  public static void Show_Net_Explicit_Color(string arg0, string arg1, float[] arg2, System.Text.StringBuilder arg3, System.Text.StringBuilder arg4) { }
  public static void Show_Net_Face_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Handedness(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Heuristics(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Line_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Line_Pattern_Explic(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Line_Weight(out float arg0) { arg0 = default; }
  public static void Show_Net_Marker_Size(out float arg0) { arg0 = default; }
  public static void Show_Net_Marker_Symbol(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Metafile(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Modelling_Matrix(float[] arg0) { }
  public static void Show_Net_Normal(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Net_Rendering_Options(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Selectability(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Streaming_Mode(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Text_Alignment(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Text_Font(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Text_Path(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Net_Text_Size(out float arg0) { arg0 = default; }
  public static void Show_Net_Text_Spacing(out float arg0) { arg0 = default; }
  public static void Show_Net_Texture(string arg0, System.Text.StringBuilder arg1, out int arg2) { arg2 = default; }
  public static void Show_Net_Texture_Matrix(float[] arg0) { }
  public static void Show_Net_Unicode_Opt_Length(out int arg0) { arg0 = default; }
  public static void Show_Net_Unicode_Options(byte[] arg0) { }
  public static void Show_Net_User_Index_Count(out int arg0) { arg0 = default; }
  public static void Show_Net_User_Indices(out int arg0, out int arg1, byte[] arg2) { arg0 = default; arg1 = default; }
  public static void Show_Net_User_Opt_Length(out int arg0) { arg0 = default; }
  public static void Show_Net_User_Options(System.Text.StringBuilder arg0) { }
  public static void Show_Net_User_Value(out int arg0) { arg0 = default; }
  public static void Show_Net_Var_Edge_Weight(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Var_Line_Weight(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Var_Marker_Size(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Visibility(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Window(out float arg0, out float arg1, out float arg2, out float arg3) { arg0 = default; arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Net_Window_Frame(System.Text.StringBuilder arg0) { }
  public static void Show_Net_Window_Pattern(System.Text.StringBuilder arg0) { }
  public static void Show_Normal(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_One_Callback(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Callback_With_Data(string arg0, System.Text.StringBuilder arg1, byte[] arg2) { }
  public static void Show_One_Character_Attribute(int arg0, int arg1, string arg2, System.Text.StringBuilder arg3) { }
  public static void Show_One_Color(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Color_By_Index(string arg0, out int arg1) { arg1 = default; }
  public static void Show_One_Color_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_One_Color_By_Value(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) { arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_One_Color_Map(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Color_Map_By_Value(int arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) { arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_One_Condition(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Driver_Option(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Heuristic(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Metafile(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Callback(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Callback_WD(string arg0, System.Text.StringBuilder arg1, byte[] arg2) { }
  public static void Show_One_Net_Color(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Color_By_Index(string arg0, out int arg1) { arg1 = default; }
  public static void Show_One_Net_Color_By_Value(string arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) { arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_One_Net_Color_Map(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Color_Map_By_V(int arg0, System.Text.StringBuilder arg1, out float arg2, out float arg3, out float arg4) { arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_One_Net_Condition(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Driver_Option(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Heuristic(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Metafile(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Rendering_Optio(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Selectability(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Text_Font(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Texture(string arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_One_Net_Uni_Opt_Len(byte[] arg0, out int arg1) { arg1 = default; }
  public static void Show_One_Net_Unicode_Option(byte[] arg0, byte[] arg1) { }
  public static int Show_One_Net_User_Data(int arg0, byte[] arg1, int arg2) { return default(int); }
  public static bool Show_One_Net_User_Index(int arg0, out int arg1) { arg1 = default; return default(bool); }
  public static void Show_One_Net_User_Opt_Len(string arg0, out int arg1) { arg1 = default; }
  public static void Show_One_Net_User_Option(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Net_Visibility(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Rendering_Opt_By_K(int arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_One_Rendering_Option(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Selectability(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Selectability_By_K(int arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_One_System_Option(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Text_Font(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Text_Font_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_One_Uni_Option_Length(byte[] arg0, out int arg1) { arg1 = default; }
  public static void Show_One_Unicode_Option(byte[] arg0, byte[] arg1) { }
  public static int Show_One_User_Data(int arg0, byte[] arg1, int arg2) { return default(int); }
  public static int Show_One_User_Data_By_Key(int arg0, int arg1, byte[] arg2, int arg3) { return default(int); }
  public static bool Show_One_User_Index(int arg0, out int arg1) { arg1 = default; return default(bool); }
  public static void Show_One_User_Option(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_User_Option_Length(string arg0, out int arg1) { arg1 = default; }
  public static void Show_One_Visibility(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_One_Visibility_By_Key(int arg0, string arg1, System.Text.StringBuilder arg2) { }
  public static void Show_Open_Item_Count(out int arg0) { arg0 = default; }
  public static void Show_Open_Segment_Count(out int arg0) { arg0 = default; }
  public static void Show_Optimized_Mapping(string arg0, string arg1, int arg2, int arg3, int arg4, out int arg5, out int arg6, out int arg7) { arg5 = default; arg6 = default; arg7 = default; }
  public static void Show_Owner(string arg0, System.Text.StringBuilder arg1) { }
  /// <summary>
  /// Writes nothing, although every segment and item in the database records its parent or owner;
  /// HOOPS writes the name of the segment that owns the key.
  /// </summary>
  public static void Show_Owner_By_Key(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Parameter(out int arg0, float[] arg1) { arg0 = default; }
  public static void Show_Parameter_Size(out int arg0) { arg0 = default; }
  public static void Show_Partial_Image(int arg0, int arg1, int arg2, int arg3, int arg4, byte[] arg5) { }
  public static void Show_Partial_Mesh(int arg0, int arg1, int arg2, int arg3, int arg4, float[] arg5) { }
  public static void Show_Partial_Pixel_Array(int arg0, int arg1, int arg2, int arg3, int arg4, byte[] arg5) { }
  public static void Show_Partial_Polygon(int arg0, int arg1, int arg2, float[] arg3) { }
  public static void Show_Partial_Polyline(int arg0, int arg1, int arg2, float[] arg3) { }
  public static void Show_Partial_Shell(int arg0, int arg1, int arg2, float[] arg3, int arg4, int arg5, out int arg6, int[] arg7) { arg6 = default; }
  /// <summary>
  /// Gives 0, even for a shell whose points the database keeps; HOOPS returns the size of the
  /// requested range of the shell.
  /// </summary>
  public static void Show_Partial_Shell_Size(int arg0, int arg1, int arg2, out int arg3) { arg3 = default; }
  /// <summary>
  /// Writes nothing, although Resolve in HCSPINVOKE.Database.cs expands names against the open
  /// segment; HOOPS writes the fully expanded pathname.
  /// </summary>
  public static void Show_Pathname_Expansion(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Pixel_Array(int arg0, out float arg1, out float arg2, out float arg3, out int arg4, out int arg5, byte[] arg6) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; }
  public static void Show_Pixel_Array_Size(int arg0, out float arg1, out float arg2, out float arg3, out int arg4, out int arg5) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; }
  public static void Show_PolyCylinder(int arg0, out int arg1, float[] arg2, out int arg3, float[] arg4, System.Text.StringBuilder arg5) { arg1 = default; arg3 = default; }
  public static void Show_PolyCylinder_Counts(int arg0, out int arg1, out int arg2, System.Text.StringBuilder arg3) { arg1 = default; arg2 = default; }
  public static void Show_Polygon(int arg0, out int arg1, float[] arg2) { arg1 = default; }
  /// <summary>
  /// Gives 0 for a key made by Insert_Polygon, whose points the database does not keep; HOOPS
  /// returns the polygon's point count.
  /// </summary>
  public static void Show_Polygon_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Polyline(int arg0, out int arg1, float[] arg2) { arg1 = default; }
  public static void Show_Polyline_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Priority(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Priority_Range(int arg0, out int arg1, out int arg2) { arg1 = default; arg2 = default; }
  public static void Show_Reference_Geometry_Filt(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Reference_Keys(int arg0, out int arg1, out int arg2) { arg1 = default; arg2 = default; }
  public static void Show_Reference_Keys_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Region(out int arg0) { arg0 = default; }
  public static void Show_Region_Range(int arg0, out int arg1, out int arg2) { arg1 = default; arg2 = default; }
  public static void Show_Rendering_Options(System.Text.StringBuilder arg0) { }
  public static void Show_Rendering_Options_By_K(int arg0, System.Text.StringBuilder arg1) { }
  /// <summary>
  /// Leaves the buffer empty, even for a segment key the database holds with its name and parent;
  /// HOOPS writes the segment's full pathname.
  /// </summary>
  public static void Show_Segment(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Segment_Count(out int arg0) { arg0 = default; }
  public static void Show_Selectability(System.Text.StringBuilder arg0) { }
  public static void Show_Selectability_By_Key(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Selection(System.Text.StringBuilder arg0) { }
  public static void Show_Selection_Element(out int arg0, out int arg1, out int arg2, out int arg3) { arg0 = default; arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Selection_Elements(out int arg0, out int arg1, int[] arg2, int[] arg3, int[] arg4) { arg0 = default; arg1 = default; }
  public static void Show_Selection_Elements_Coun(out int arg0, out int arg1) { arg0 = default; arg1 = default; }
  public static void Show_Selection_Item(out int arg0, out int arg1, out int arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Selection_Keys(out int arg0, int[] arg1) { arg0 = default; }
  public static void Show_Selection_Keys_Count(out int arg0) { arg0 = default; }
  public static void Show_Selection_Location(out float arg0, out float arg1, out float arg2, out float arg3, out float arg4) { arg0 = default; arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Selection_Original_Key(out int arg0) { arg0 = default; }
  public static void Show_Selection_Original_Keys(out int arg0, int[] arg1) { arg0 = default; }
  public static void Show_Selection_Pathname(System.Text.StringBuilder arg0) { }
  public static void Show_Selection_Position(out float arg0, out float arg1, out float arg2, out float arg3, out float arg4, out float arg5) { arg0 = default; arg1 = default; arg2 = default; arg3 = default; arg4 = default; arg5 = default; }
  public static void Show_Selection_Source(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1, System.Text.StringBuilder arg2, out int arg3) { arg3 = default; }
  public static void Show_Selection_Source_Elem(out int arg0, out int arg1, out int arg2, float[] arg3) { arg0 = default; arg1 = default; arg2 = default; }
  /// <summary>
  /// Gives zero counts for every key, even for shells the database stores; HOOPS returns the
  /// shell's points and its faces as triangle strips.
  /// </summary>
  public static void Show_Shell_By_Tristrips(int arg0, out int arg1, float[] arg2, out int arg3, int[] arg4, out int arg5, int[] arg6) { arg1 = default; arg3 = default; arg5 = default; }
  public static void Show_Shell_By_Tristrips_Size(int arg0, out int arg1, out int arg2, out int arg3) { arg1 = default; arg2 = default; arg3 = default; }
  /// <summary>
  /// Gives 0 even for a shell stored by KInsert_Shell, whose face list Show_Shell_Size and
  /// Show_Shell do report; HOOPS returns the number of faces.
  /// </summary>
  public static void Show_Shell_Face_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Shell_Tristrip_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Special_Event(System.Text.StringBuilder arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Sphere(int arg0, float[] arg1, out float arg2, float[] arg3, float[] arg4) { arg2 = default; }
  public static void Show_Spot_Light(int arg0, float[] arg1, float[] arg2, System.Text.StringBuilder arg3) { }
  public static void Show_Streaming_Mode(System.Text.StringBuilder arg0) { }
  public static void Show_String(System.Text.StringBuilder arg0) { }
  public static void Show_String_Count(out int arg0) { arg0 = default; }
  public static void Show_String_Cursor(int arg0, out int arg1, out int arg2, out int arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_String_Length(out int arg0) { arg0 = default; }
  public static void Show_String_Source(System.Text.StringBuilder arg0, out int arg1) { arg1 = default; }
  public static void Show_String_With_Encoding(System.Text.StringBuilder arg0, byte[] arg1) { }
  public static void Show_Style_Segment(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_System_Info(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_System_Options(System.Text.StringBuilder arg0) { }
  /// <summary>
  /// Gives a zero position and writes no string, although Insert_Text keeps the string as its
  /// item's data; HOOPS returns the text and where it was placed.
  /// </summary>
  public static void Show_Text(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Text_Alignment(System.Text.StringBuilder arg0) { }
  public static void Show_Text_Alignment_By_Key(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Text_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Text_Encoding(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Text_Font(System.Text.StringBuilder arg0) { }
  public static void Show_Text_Font_By_Key(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Text_Length(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Text_Path(out float arg0, out float arg1, out float arg2) { arg0 = default; arg1 = default; arg2 = default; }
  public static void Show_Text_Path_By_Key(int arg0, out float arg1, out float arg2, out float arg3) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Text_Region(out int arg0, float[] arg1, System.Text.StringBuilder arg2) { arg0 = default; }
  public static void Show_Text_Region_Count(out int arg0) { arg0 = default; }
  public static void Show_Text_Size(out float arg0) { arg0 = default; }
  public static void Show_Text_Spacing(out float arg0) { arg0 = default; }
  public static void Show_Text_Spacing_By_Key(int arg0, out float arg1) { arg1 = default; }
  public static void Show_Text_With_Encoding(int arg0, out float arg1, out float arg2, out float arg3, System.Text.StringBuilder arg4, byte[] arg5) { arg1 = default; arg2 = default; arg3 = default; }
  public static void Show_Texture(string arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Texture_Count(out int arg0) { arg0 = default; }
  public static void Show_Texture_Matrix(float[] arg0) { }
  public static void Show_Texture_Matrix_By_Key(int arg0, float[] arg1) { }
  /// <summary>
  /// Always 0; HOOPS reports the time that has passed in seconds.
  /// </summary>
  public static void Show_Time(out float arg0) { arg0 = default; }
  public static void Show_Trim_Count(out int arg0) { arg0 = default; }
  public static void Show_Trim_Curve(int arg0, out int arg1, out int arg2, float[] arg3, float[] arg4, float[] arg5, out float arg6, out float arg7) { arg1 = default; arg2 = default; arg6 = default; arg7 = default; }
  public static void Show_Trim_Curve_Count(int arg0, out int arg1, out int arg2, out int arg3, out int arg4) { arg1 = default; arg2 = default; arg3 = default; arg4 = default; }
  public static void Show_Trim_Operation(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Trim_Poly(int arg0, out int arg1, float[] arg2) { arg1 = default; }
  public static void Show_Trim_Poly_Count(int arg0, out int arg1) { arg1 = default; }
  public static void Show_Trim_Type(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Unicode_Options(byte[] arg0) { }
  public static void Show_Unicode_Options_Length(out int arg0) { arg0 = default; }
  public static void Show_Unicode_Text(int arg0, out float arg1, out float arg2, out float arg3, byte[] arg4) { arg1 = default; arg2 = default; arg3 = default; }
  public static int Show_User_Data_Indices(out int arg0, int arg1) { arg0 = default; return default(int); }
  public static int Show_User_Data_Indices_By_Ke(int arg0, out int arg1, int arg2) { arg1 = default; return default(int); }
  public static void Show_User_Index_Count(out int arg0) { arg0 = default; }
  public static void Show_User_Indices(out int arg0, out int arg1, byte[] arg2) { arg0 = default; arg1 = default; }
  public static void Show_User_Options(System.Text.StringBuilder arg0) { }
  public static void Show_User_Options_Length(out int arg0) { arg0 = default; }
  public static void Show_User_Value(out int arg0) { arg0 = default; }
  public static void Show_Variable_Edge_Weight(System.Text.StringBuilder arg0) { }
  public static void Show_Variable_Line_Weight(System.Text.StringBuilder arg0) { }
  public static void Show_Variable_Marker_Size(System.Text.StringBuilder arg0) { }
  public static void Show_Variable_Marker_Size_By(int arg0, System.Text.StringBuilder arg1) { }
  public static void Show_Visibility(System.Text.StringBuilder arg0) { }
}
