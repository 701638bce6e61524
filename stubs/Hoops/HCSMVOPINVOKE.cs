// Stands in for the native HOOPS 3D toolkit (not available here): the entry points behind the
// selection set (HSelectionSet). Nothing is rendered, so nothing is selected; each does nothing and returns defaults.
using System;
using System.Runtime.InteropServices;

internal static partial class HCSMVOPINVOKE {
  public static void delete_HSelectionSet(HandleRef arg0) { }
  public static void HSelectionSet_m_pView_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_pView_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_pSelItemsList_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_pSelItemsList_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_pHighlightSegsHash_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_pHighlightSegsHash_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_SelectionSegment_set(HandleRef arg0, int arg1) { }
  public static int HSelectionSet_m_SelectionSegment_get(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_m_TransparencyStyle_set(HandleRef arg0, int arg1) { }
  public static int HSelectionSet_m_TransparencyStyle_get(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_m_selectedFaceColor_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_selectedFaceColor_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_selectedEdgeColor_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_selectedEdgeColor_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_selectedCutEdgeColor_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_selectedCutEdgeColor_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_selectedCutFaceColor_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_selectedCutFaceColor_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_selectedMarkerColor_set(HandleRef arg0, HandleRef arg1) { }
  public static IntPtr HSelectionSet_m_selectedMarkerColor_get(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_m_fselectedEdgeWeight_set(HandleRef arg0, float arg1) { }
  public static float HSelectionSet_m_fselectedEdgeWeight_get(HandleRef arg0) { return default(float); }
  public static void HSelectionSet_m_fselectedMarkerSize_set(HandleRef arg0, float arg1) { }
  public static float HSelectionSet_m_fselectedMarkerSize_get(HandleRef arg0) { return default(float); }
  public static void HSelectionSet_m_bForceGrayScale_set(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_m_bForceGrayScale_get(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_m_bAllowDisplacement_set(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_m_bAllowDisplacement_get(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_m_bHighlightRegionEdges_set(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_m_bHighlightRegionEdges_get(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_m_bHighlightRegionEdgesAutoVisibility_set(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_m_bHighlightRegionEdgesAutoVisibility_get(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_m_HighlightMode_set(HandleRef arg0, int arg1) { }
  public static int HSelectionSet_m_HighlightMode_get(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_m_fTransmission_set(HandleRef arg0, float arg1) { }
  public static float HSelectionSet_m_fTransmission_get(HandleRef arg0) { return default(float); }
  public static void HSelectionSet_m_bSortSelectionList_set(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_m_bSortSelectionList_get(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_m_bNotify_set(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_m_bNotify_get(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_UpdateTransparency__SWIG_0(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_UpdateTransparencySwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_UpdateTransparency__SWIG_1(HandleRef arg0) { }
  public static void HSelectionSet_UpdateTransparencySwigExplicitHSelectionSet__SWIG_1(HandleRef arg0) { }
  public static IntPtr new_HSelectionSet__SWIG_0(HandleRef arg0, bool arg1) { return IntPtr.Zero; }
  public static IntPtr new_HSelectionSet__SWIG_1(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_Init(HandleRef arg0) { }
  public static void HSelectionSet_InitSwigExplicitHSelectionSet(HandleRef arg0) { }
  public static void HSelectionSet_Select__SWIG_0(HandleRef arg0, int arg1, int arg2, int[] arg3, bool arg4) { }
  public static void HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, int arg1, int arg2, int[] arg3, bool arg4) { }
  public static void HSelectionSet_Select__SWIG_1(HandleRef arg0, int arg1, int arg2, int[] arg3) { }
  public static void HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, int arg1, int arg2, int[] arg3) { }
  public static void HSelectionSet_Select__SWIG_2(HandleRef arg0, HandleRef arg1, bool arg2) { }
  public static void HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_2(HandleRef arg0, HandleRef arg1, bool arg2) { }
  public static void HSelectionSet_Select__SWIG_3(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_3(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SelectRegion(HandleRef arg0, HandleRef arg1, int arg2, int[] arg3, int arg4, bool arg5) { }
  public static void HSelectionSet_SelectRegionSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1, int arg2, int[] arg3, int arg4, bool arg5) { }
  public static void HSelectionSet_SelectSubentity__SWIG_0(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5, int[] arg6, int[] arg7, bool arg8) { }
  public static void HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5, int[] arg6, int[] arg7, bool arg8) { }
  public static void HSelectionSet_SelectSubentity__SWIG_1(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5, int[] arg6, int[] arg7) { }
  public static void HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5, int[] arg6, int[] arg7) { }
  public static void HSelectionSet_SelectSubentity__SWIG_2(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5, int[] arg6) { }
  public static void HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_2(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5, int[] arg6) { }
  public static void HSelectionSet_SelectSubentity__SWIG_3(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5) { }
  public static void HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_3(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4, int[] arg5) { }
  public static void HSelectionSet_SelectSubentity__SWIG_4(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4) { }
  public static void HSelectionSet_SelectSubentitySwigExplicitHSelectionSet__SWIG_4(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4) { }
  public static void HSelectionSet_Select__SWIG_4(HandleRef arg0, int arg1, string arg2, int arg3, int arg4, bool arg5) { }
  public static void HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_4(HandleRef arg0, int arg1, string arg2, int arg3, int arg4, bool arg5) { }
  public static void HSelectionSet_Select__SWIG_5(HandleRef arg0, int arg1, string arg2, int arg3, int arg4) { }
  public static void HSelectionSet_SelectSwigExplicitHSelectionSet__SWIG_5(HandleRef arg0, int arg1, string arg2, int arg3, int arg4) { }
  public static void HSelectionSet_DeSelect__SWIG_0(HandleRef arg0, int arg1, bool arg2) { }
  public static void HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, int arg1, bool arg2) { }
  public static void HSelectionSet_DeSelect__SWIG_1(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_DeSelect__SWIG_2(HandleRef arg0, int arg1, int arg2, int[] arg3, bool arg4) { }
  public static void HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_2(HandleRef arg0, int arg1, int arg2, int[] arg3, bool arg4) { }
  public static void HSelectionSet_DeSelect__SWIG_3(HandleRef arg0, int arg1, int arg2, int[] arg3) { }
  public static void HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_3(HandleRef arg0, int arg1, int arg2, int[] arg3) { }
  public static void HSelectionSet_DeSelect__SWIG_4(HandleRef arg0, HandleRef arg1, bool arg2) { }
  public static void HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_4(HandleRef arg0, HandleRef arg1, bool arg2) { }
  public static void HSelectionSet_DeSelect__SWIG_5(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_DeSelectSwigExplicitHSelectionSet__SWIG_5(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_DeSelectRegion__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, bool arg3) { }
  public static void HSelectionSet_DeSelectRegionSwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, bool arg3) { }
  public static void HSelectionSet_DeSelectRegion__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2, int[] arg3, int arg4, bool arg5) { }
  public static void HSelectionSet_DeSelectRegionSwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2, int[] arg3, int arg4, bool arg5) { }
  public static void HSelectionSet_DeSelectRegion__SWIG_2(HandleRef arg0, HandleRef arg1, int arg2, int[] arg3, int arg4) { }
  public static void HSelectionSet_DeSelectRegionSwigExplicitHSelectionSet__SWIG_2(HandleRef arg0, HandleRef arg1, int arg2, int[] arg3, int arg4) { }
  public static bool HSelectionSet_HighlightRegionEdges__SWIG_0(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_HighlightRegionEdgesSwigExplicitHSelectionSet__SWIG_0(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_HighlightRegionEdges__SWIG_1(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_HighlightRegionEdgesSwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_HighlightRegionEdgesAutoVisibility__SWIG_0(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_HighlightRegionEdgesAutoVisibilitySwigExplicitHSelectionSet__SWIG_0(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_HighlightRegionEdgesAutoVisibility__SWIG_1(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_HighlightRegionEdgesAutoVisibilitySwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_DeSelectAll(HandleRef arg0) { }
  public static void HSelectionSet_DeSelectAllSwigExplicitHSelectionSet(HandleRef arg0) { }
  public static bool HSelectionSet_IsSelected__SWIG_0(HandleRef arg0, int arg1) { return default(bool); }
  public static bool HSelectionSet_IsSelectedSwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, int arg1) { return default(bool); }
  public static bool HSelectionSet_IsSelected__SWIG_1(HandleRef arg0, int arg1, int arg2, int[] arg3) { return default(bool); }
  public static bool HSelectionSet_IsSelectedSwigExplicitHSelectionSet__SWIG_1(HandleRef arg0, int arg1, int arg2, int[] arg3) { return default(bool); }
  public static bool HSelectionSet_IsSelected__SWIG_2(HandleRef arg0, HandleRef arg1) { return default(bool); }
  public static bool HSelectionSet_IsSelectedSwigExplicitHSelectionSet__SWIG_2(HandleRef arg0, HandleRef arg1) { return default(bool); }
  public static bool HSelectionSet_IsRegionSelected(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4) { return default(bool); }
  public static bool HSelectionSet_IsRegionSelectedSwigExplicitHSelectionSet(HandleRef arg0, int arg1, int arg2, int[] arg3, int arg4) { return default(bool); }
  public static bool HSelectionSet_IsHighlightSegment(HandleRef arg0, int arg1) { return default(bool); }
  public static bool HSelectionSet_IsHighlightSegmentSwigExplicitHSelectionSet(HandleRef arg0, int arg1) { return default(bool); }
  public static void HSelectionSet_SetSelectionFaceColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionFaceColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetGrayScale(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetGrayScaleSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetAllowDisplacement(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetAllowDisplacementSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetAllowDisplacement(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetAllowDisplacementSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_GetSelectionFaceColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionFaceColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionEdgeColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionEdgeColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionEdgeColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionEdgeColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionCutEdgeColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionCutEdgeColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionCutEdgeColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionCutEdgeColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionCutFaceColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionCutFaceColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionCutFaceColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionCutFaceColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionMarkerColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionMarkerColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionMarkerColor(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_GetSelectionMarkerColorSwigExplicitHSelectionSet(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_SetSelectionEdgeWeight(HandleRef arg0, float arg1) { }
  public static void HSelectionSet_SetSelectionEdgeWeightSwigExplicitHSelectionSet(HandleRef arg0, float arg1) { }
  public static float HSelectionSet_GetSelectionEdgeWeight(HandleRef arg0) { return default(float); }
  public static float HSelectionSet_GetSelectionEdgeWeightSwigExplicitHSelectionSet(HandleRef arg0) { return default(float); }
  public static void HSelectionSet_SetSelectionMarkerSize(HandleRef arg0, float arg1) { }
  public static void HSelectionSet_SetSelectionMarkerSizeSwigExplicitHSelectionSet(HandleRef arg0, float arg1) { }
  public static float HSelectionSet_GetSelectionMarkerSize(HandleRef arg0) { return default(float); }
  public static float HSelectionSet_GetSelectionMarkerSizeSwigExplicitHSelectionSet(HandleRef arg0) { return default(float); }
  public static int HSelectionSet_GetAt(HandleRef arg0, uint arg1) { return default(int); }
  public static int HSelectionSet_GetAtSwigExplicitHSelectionSet(HandleRef arg0, uint arg1) { return default(int); }
  public static IntPtr HSelectionSet_GetSelectionItemAt(HandleRef arg0, uint arg1) { return IntPtr.Zero; }
  public static string HSelectionItem_GetName(HandleRef arg0) { return default(string); }
  public static IntPtr HSelectionSet_GetSelectionItem(HandleRef arg0, int arg1) { return IntPtr.Zero; }
  public static uint HSelectionSet_GetSize(HandleRef arg0) { return default(uint); }
  public static void HSelectionSet_Reset(HandleRef arg0) { }
  public static void HSelectionSet_ResetSwigExplicitHSelectionSet(HandleRef arg0) { }
  public static bool HSelectionSet_DeleteSelection__SWIG_0(HandleRef arg0, bool arg1) { return default(bool); }
  public static bool HSelectionSet_DeleteSelectionSwigExplicitHSelectionSet__SWIG_0(HandleRef arg0, bool arg1) { return default(bool); }
  public static bool HSelectionSet_DeleteSelection__SWIG_1(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_DeleteSelectionSwigExplicitHSelectionSet__SWIG_1(HandleRef arg0) { return default(bool); }
  public static int HSelectionSet_GetHighlightStyle(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_SetHighlightStyle(HandleRef arg0, int arg1) { }
  public static bool HSelectionSet_DeInstance__SWIG_0(HandleRef arg0, HandleRef arg1) { return default(bool); }
  public static bool HSelectionSet_DeInstance__SWIG_1(HandleRef arg0, uint arg1) { return default(bool); }
  public static bool HSelectionSet_GetSubwindowPenetration(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetSubwindowPenetrationSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetSubwindowPenetration(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetSubwindowPenetrationSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetAllowSubentitySelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetAllowSubentitySelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetAllowSubentitySelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetAllowSubentitySelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static int HSelectionSet_GetSelectionLevel(HandleRef arg0) { return default(int); }
  public static int HSelectionSet_GetSelectionLevelSwigExplicitHSelectionSet(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_SetSelectionLevel(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_SetSelectionLevelSwigExplicitHSelectionSet(HandleRef arg0, int arg1) { }
  public static bool HSelectionSet_GetAllowEntitySelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetAllowEntitySelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetAllowEntitySelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetAllowEntitySelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetAllowRegionSelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetAllowRegionSelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetAllowRegionSelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetAllowRegionSelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_RegisterHighlightSeg(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_UnRegisterHighlightSeg(HandleRef arg0, int arg1) { }
  public static int HSelectionSet_GetHighlightMode(HandleRef arg0) { return default(int); }
  public static int HSelectionSet_GetHighlightModeSwigExplicitHSelectionSet(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_SetHighlightMode(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_SetHighlightModeSwigExplicitHSelectionSet(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_SetHighlightTransparency(HandleRef arg0, float arg1) { }
  public static void HSelectionSet_SetHighlightTransparencySwigExplicitHSelectionSet(HandleRef arg0, float arg1) { }
  public static int HSelectionSet_GetSelectionSegment(HandleRef arg0) { return default(int); }
  public static int HSelectionSet_GetSelectionSegmentSwigExplicitHSelectionSet(HandleRef arg0) { return default(int); }
  public static void HSelectionSet_ToggleHighlightStyle(HandleRef arg0) { }
  public static bool HSelectionSet_GetIsSelection(HandleRef arg0, int arg1) { return default(bool); }
  public static bool HSelectionSet_GetIsSelectionSwigExplicitHSelectionSet(HandleRef arg0, int arg1) { return default(bool); }
  public static bool HSelectionSet_GetReferenceSelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetReferenceSelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetReferenceSelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetReferenceSelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetReferenceSelectionType(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_SetReferenceSelectionTypeSwigExplicitHSelectionSet(HandleRef arg0, int arg1) { }
  public static void HSelectionSet_UpdateHighlightStyle(HandleRef arg0) { }
  public static void HSelectionSet_UpdateHighlightStyleSwigExplicitHSelectionSet(HandleRef arg0) { }
  public static IntPtr HSelectionSet_GetPShowCache(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_SetPShowCache(HandleRef arg0, HandleRef arg1) { }
  public static void HSelectionSet_FlushPShowCache(HandleRef arg0) { }
  public static void HSelectionSet_UpdateHighlighting(HandleRef arg0) { }
  public static IntPtr HSelectionSet_GetView(HandleRef arg0) { return IntPtr.Zero; }
  public static void HSelectionSet_SetSortSelectionList(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetSortSelectionList(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetSubentityFaceSelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetSubentityFaceSelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetSubentityFaceSelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetSubentityFaceSelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetSubentityEdgeSelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetSubentityEdgeSelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetSubentityEdgeSelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetSubentityEdgeSelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetSubentityVertexSelection(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetSubentityVertexSelectionSwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_SetSubentityVertexSelection(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetSubentityVertexSelectionSwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_GetSelectionBounding(HandleRef arg0, HandleRef arg1, HandleRef arg2) { }
  public static void HSelectionSet_SetSelectWillNotify(HandleRef arg0, bool arg1) { }
  public static void HSelectionSet_SetSelectWillNotifySwigExplicitHSelectionSet(HandleRef arg0, bool arg1) { }
  public static bool HSelectionSet_GetSelectWillNotify(HandleRef arg0) { return default(bool); }
  public static bool HSelectionSet_GetSelectWillNotifySwigExplicitHSelectionSet(HandleRef arg0) { return default(bool); }
  public static void HSelectionSet_director_connect(HandleRef arg0, HSelectionSet.SwigDelegateHSelectionSet_0 arg1, HSelectionSet.SwigDelegateHSelectionSet_1 arg2, HSelectionSet.SwigDelegateHSelectionSet_2 arg3, HSelectionSet.SwigDelegateHSelectionSet_3 arg4, HSelectionSet.SwigDelegateHSelectionSet_4 arg5, HSelectionSet.SwigDelegateHSelectionSet_5 arg6, HSelectionSet.SwigDelegateHSelectionSet_6 arg7, HSelectionSet.SwigDelegateHSelectionSet_7 arg8, HSelectionSet.SwigDelegateHSelectionSet_8 arg9, HSelectionSet.SwigDelegateHSelectionSet_9 arg10, HSelectionSet.SwigDelegateHSelectionSet_10 arg11, HSelectionSet.SwigDelegateHSelectionSet_11 arg12, HSelectionSet.SwigDelegateHSelectionSet_12 arg13, HSelectionSet.SwigDelegateHSelectionSet_13 arg14, HSelectionSet.SwigDelegateHSelectionSet_14 arg15, HSelectionSet.SwigDelegateHSelectionSet_15 arg16, HSelectionSet.SwigDelegateHSelectionSet_16 arg17, HSelectionSet.SwigDelegateHSelectionSet_17 arg18, HSelectionSet.SwigDelegateHSelectionSet_18 arg19, HSelectionSet.SwigDelegateHSelectionSet_19 arg20, HSelectionSet.SwigDelegateHSelectionSet_20 arg21, HSelectionSet.SwigDelegateHSelectionSet_21 arg22, HSelectionSet.SwigDelegateHSelectionSet_22 arg23, HSelectionSet.SwigDelegateHSelectionSet_23 arg24, HSelectionSet.SwigDelegateHSelectionSet_24 arg25, HSelectionSet.SwigDelegateHSelectionSet_25 arg26, HSelectionSet.SwigDelegateHSelectionSet_26 arg27, HSelectionSet.SwigDelegateHSelectionSet_27 arg28, HSelectionSet.SwigDelegateHSelectionSet_28 arg29, HSelectionSet.SwigDelegateHSelectionSet_29 arg30, HSelectionSet.SwigDelegateHSelectionSet_30 arg31, HSelectionSet.SwigDelegateHSelectionSet_31 arg32, HSelectionSet.SwigDelegateHSelectionSet_32 arg33, HSelectionSet.SwigDelegateHSelectionSet_33 arg34, HSelectionSet.SwigDelegateHSelectionSet_34 arg35, HSelectionSet.SwigDelegateHSelectionSet_35 arg36, HSelectionSet.SwigDelegateHSelectionSet_36 arg37, HSelectionSet.SwigDelegateHSelectionSet_37 arg38, HSelectionSet.SwigDelegateHSelectionSet_38 arg39, HSelectionSet.SwigDelegateHSelectionSet_39 arg40, HSelectionSet.SwigDelegateHSelectionSet_40 arg41, HSelectionSet.SwigDelegateHSelectionSet_41 arg42, HSelectionSet.SwigDelegateHSelectionSet_42 arg43, HSelectionSet.SwigDelegateHSelectionSet_43 arg44, HSelectionSet.SwigDelegateHSelectionSet_44 arg45, HSelectionSet.SwigDelegateHSelectionSet_45 arg46, HSelectionSet.SwigDelegateHSelectionSet_46 arg47, HSelectionSet.SwigDelegateHSelectionSet_47 arg48, HSelectionSet.SwigDelegateHSelectionSet_48 arg49, HSelectionSet.SwigDelegateHSelectionSet_49 arg50, HSelectionSet.SwigDelegateHSelectionSet_50 arg51, HSelectionSet.SwigDelegateHSelectionSet_51 arg52, HSelectionSet.SwigDelegateHSelectionSet_52 arg53, HSelectionSet.SwigDelegateHSelectionSet_53 arg54, HSelectionSet.SwigDelegateHSelectionSet_54 arg55, HSelectionSet.SwigDelegateHSelectionSet_55 arg56, HSelectionSet.SwigDelegateHSelectionSet_56 arg57, HSelectionSet.SwigDelegateHSelectionSet_57 arg58, HSelectionSet.SwigDelegateHSelectionSet_58 arg59, HSelectionSet.SwigDelegateHSelectionSet_59 arg60, HSelectionSet.SwigDelegateHSelectionSet_60 arg61, HSelectionSet.SwigDelegateHSelectionSet_61 arg62, HSelectionSet.SwigDelegateHSelectionSet_62 arg63, HSelectionSet.SwigDelegateHSelectionSet_63 arg64, HSelectionSet.SwigDelegateHSelectionSet_64 arg65, HSelectionSet.SwigDelegateHSelectionSet_65 arg66, HSelectionSet.SwigDelegateHSelectionSet_66 arg67, HSelectionSet.SwigDelegateHSelectionSet_67 arg68, HSelectionSet.SwigDelegateHSelectionSet_68 arg69, HSelectionSet.SwigDelegateHSelectionSet_69 arg70, HSelectionSet.SwigDelegateHSelectionSet_70 arg71, HSelectionSet.SwigDelegateHSelectionSet_71 arg72, HSelectionSet.SwigDelegateHSelectionSet_72 arg73, HSelectionSet.SwigDelegateHSelectionSet_73 arg74, HSelectionSet.SwigDelegateHSelectionSet_74 arg75, HSelectionSet.SwigDelegateHSelectionSet_75 arg76, HSelectionSet.SwigDelegateHSelectionSet_76 arg77, HSelectionSet.SwigDelegateHSelectionSet_77 arg78, HSelectionSet.SwigDelegateHSelectionSet_78 arg79, HSelectionSet.SwigDelegateHSelectionSet_79 arg80, HSelectionSet.SwigDelegateHSelectionSet_80 arg81, HSelectionSet.SwigDelegateHSelectionSet_81 arg82) { }

  /// <summary>Exceptions raised by managed callbacks during a native call; the stand-in never raises any.</summary>
  public class SWIGPendingException {
    [System.ThreadStatic] private static Exception pendingException;
    public static bool Pending { get { return pendingException != null; } }
    public static void Set(Exception e) { pendingException = e; }
    public static Exception Retrieve() { Exception e = pendingException; pendingException = null; return e; }
  }
}
