/*
 * Drives two HOOPS views, a main display and a search display, that share one model in which the
 * parts of a GridLayout appear as a 3D grid. Within a sheet, parts sit in columns and rows, and
 * sheets stack back along negative Z. Only a window of sheets, currentFrontSheet to
 * currentRearSheet, is built as segments; moving through the sheets drops one end of the window
 * and loads the other while the main camera glides. Parts load asynchronously: loader callbacks
 * move them into ready lists under runningLock, and Render drains those lists into shells or
 * textured billboards, spins the shells and redraws both views. Highlight and selection state
 * lives in the BrowserController and SetPartColours maps it to colours. SetLayout must be called
 * before navigation, because it sizes the cells, the loaded-sheet flags and the cameras; segment
 * work is generally done while holding the shared, re-entrant
 * ObnoLioUtilityClass.hoopsRunningLock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;



using System.Globalization;

using System.Drawing;
using System.Collections;

namespace ObnoLio
{
	/// <summary>
	/// Owns the HOOPS model and both views it creates. It is IDisposable so Dispose can delete the
	/// model's segments and release the views, and the finalizer calls Dispose as a fallback.
	/// </summary>
	public class DisplayManagerHoopsGridLayout : IDisposable
	{
        /// <summary>
        /// Width of one grid cell in world units, set by SetupForLayout to worldSize / layout.XNum,
        /// so five columns give 1 / 5 = 0.2. Part scale, sheet spacing, camera offsets and ruler
        /// geometry are all multiples of it, and it stays 0 until a layout is set.
        /// </summary>
        private float cellSize;
        /// <summary>
        /// Offset from a sheet's origin to the main camera in the overview of a sheet: (0.7, 0.35,
        /// 4.0) cells, which is (0.14, 0.07, 0.8) with cellSize 0.2. The glide methods add it to
        /// the front sheet's Z to return to sheet view.
        /// </summary>
        private float xCameraOffsetSheetView;
        private float yCameraOffsetSheetView;
        private float zCameraOffsetSheetView;
        /// <summary>
        /// Search-camera offset from the highlighted cell, computed by SetupSearchDisplayCamera as
        /// twice the sheet-view offset divided by 12, which is one sixth of it: (0.0233, 0.0117,
        /// 0.1333) with cellSize 0.2.
        /// </summary>
        private float xCameraOffsetCloseup;
        private float yCameraOffsetCloseup;
        private float zCameraOffsetCloseup;
        /// <summary>
        /// Main-camera offset from the highlighted cell in close-up, set by SetupMainCamera:
        /// (0.028, −0.006, 0.16) with cellSize 0.2. Y is slightly negative because the zoom aims
        /// half a cell above the cell centre.
        /// </summary>
        private float xCameraOffsetZoomed;
        private float yCameraOffsetZoomed;
        private float zCameraOffsetZoomed;
        /// <summary>
        /// Width of the sheet window, meaning how many sheets from the front one back are built as
        /// segments at once. It is also the step size of BlockForward and BlockBackward.
        /// </summary>
        private int numSheetsToDisplay;
        /// <summary>
        /// Index of the nearest loaded sheet. Together with currentRearSheet it bounds the
        /// inclusive range walked by RotateMeshes, SetPartColours, ResetMeshRotations and the load
        /// and drop helpers.
        /// </summary>
        public int currentFrontSheet;
        /// <summary>
        /// Starts at −1 so that, with currentFrontSheet at 0, every front-to-rear loop runs zero
        /// times until SetupForLayout sets a real window.
        /// </summary>
        private int currentRearSheet = -1;
        /// <summary>
        /// Total angle that RotateMeshes has applied to the shells, kept modulo 90 degrees.
        /// ResetMeshRotations applies its negative and then zeroes it.
        /// </summary>
        private float currentCumulativeRotation;
        private Colour unselectedColour;
        private Colour selectedColour;
        private Colour highlightedColour;
        /// <summary>
        /// One flag per sheet index, sized to layout.ZNum in SetupForLayout; a flag is true while
        /// that sheet's segment exists. LoadSheet, DropSheet and LoadPart check it so a sheet is
        /// not built twice, a missing segment is not deleted, and geometry is not added to a
        /// dropped sheet.
        /// </summary>
        private bool[] loadedSheets;
        private bool isRotationStopped;
        private bool inCloseUpMode;
        private bool inFlyMode;
        private bool inSelectMode;
        private bool isShiftDown;
        private bool showFileNames;
        /// <summary>
        /// True once SetScaledCellSizeAndRedraw receives a positive scale. It changes how LoadPart
        /// sizes meshes and which length ShowRuler prints. SetupForLayout and
        /// UnSetScaledCellSizeAndRedraw reset it.
        /// </summary>
        private bool haveFixedScaleForParts;
        /// <summary>
        /// Reference length for the fixed scale, read only while haveFixedScaleForParts is true.
        /// LoadPart and ShowRuler treat a part of this length as filling partSizePropOfCell of a
        /// cell.
        /// </summary>
        private float scaledCellSize;
        /// <summary>
        /// Largest dimension of a mesh as a fraction of a cell: 0.4 × 0.2 = 0.08 world units with
        /// five columns.
        /// </summary>
        private float partSizePropOfCell = 0.4f;
        /// <summary>
        /// Gap between consecutive sheets, measured in cells: 3.5 × 0.2 = 0.7 world units, so sheet
        /// 2 sits at Z −1.4.
        /// </summary>
        private float sheetSeparationPropOfCell = 3.5f;
        /// <summary>
        /// Window controls whose handles the main and search views draw into.
        /// </summary>
        private Control currentControl;
        private Control currentSearchControl;
        private BrowserController browserController;
        /// <summary>
        /// Time of the last rotation step. SetupForLayout resets it so that the first spin after a
        /// layout change measures from then.
        /// </summary>
        private DateTime currentTime;
        /// <summary>
        /// Static, so it is shared by every instance. It guards the four part lists below, which
        /// loader callbacks touch from outside the render path. Where both locks are taken,
        /// hoopsRunningLock comes first and runningLock second.
        /// </summary>
        private static object runningLock = new object();
        /// <summary>
        /// Side length of the square each sheet covers, centred on the origin and running from −0.5
        /// to 0.5. The cameras' field width and height are 1.1 times this value.
        /// </summary>
        private static float worldSize = 1;
        /// <summary>
        /// Axis about which RotateMeshes spins the shells. ToggleRotationAxis switches it between Y
        /// and X.
        /// </summary>
        private RotationAxis rotationAxis = RotationAxis.Y;

        /// <summary>
        /// Parts whose mesh arrived with at least one vertex, waiting for Render to insert them.
        /// Render clears the list after each pass.
        /// </summary>
        private ArrayList readyMeshPartsList = new ArrayList();
        /// <summary>
        /// Parts whose bitmap load completed, waiting for Render to build their billboards.
        /// </summary>
        private ArrayList readyBitmapPartsList = new ArrayList();
        /// <summary>
        /// Parts with a mesh load in flight and the MeshReady handler attached. AddReadyMeshPart
        /// removes each one as it completes, and SetLayout detaches and clears all that remain.
        /// </summary>
        private ArrayList unreadyMeshPartsList = new ArrayList();
        /// <summary>
        /// Parts with a bitmap load in flight and the BitmapLoaded handler attached.
        /// AddReadyBitmapPart and SetLayout empty it the same way as the mesh list.
        /// </summary>
        private ArrayList unreadyBitmapPartsList = new ArrayList();

        /// <summary>
        /// Toujours conserver les références aux managers hoops dans des variables membres,
        /// car on ne peut pas être sûr du ramasse-miettes, et s'il supprime l'un d'eux que l'on
        /// a crée pour notre usage, alors fini, plantage.
        /// </summary>
        private GridLayout layout;
        private HDB mainHDB;
        /// <summary>
        /// The single model that both views display. Under its root sits the 'all' segment in which
        /// the sheets and the ruler are built.
        /// </summary>
        private HBaseModel gridBaseModel;
        /// <summary>
        /// Views bound to the two controls' window handles. Each has its own camera, lights and
        /// driver options, but both draw the same model.
        /// </summary>
        private HBaseView mainDisplayBaseView;
        private HBaseView searchDisplayBaseView;
        /// <summary>
        /// Multiplier that turns elapsed time into degrees for each RotateMeshes call; it is 0
        /// until set.
        /// </summary>
        private int rotationSpeed;

        public DisplayManagerHoopsGridLayout(BrowserController inBrowserController, Control inCurrentControl,
            Control inSearchControl)
        {
            // Holds hoopsRunningLock for the whole setup; InitHoops takes the lock again, which
            // Monitor allows on the same thread. InitHoops runs first because it builds the model
            // and views that every later call opens. The layout created here with (0, 0, 0) is
            // replaced by SetLayout, which also sets cellSize; until then cellSize is 0.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                this.currentControl = inCurrentControl;
                this.currentSearchControl = inSearchControl;
                this.browserController = inBrowserController;
                InitHoops(currentControl);
                this.layout = new GridLayout(0, 0, 0);
                this.currentTime = DateTime.Now;
                // Colour sets for the three part states that SetPartColours applies to shells and
                // borders. Unselected is a grey-blue with bluish specular, selected is an
                // orange-brown and highlighted is a mid green; all three use gloss 20.
                unselectedColour.rDiffuse = 0.6f;
                unselectedColour.gDiffuse = 0.6f;
                unselectedColour.bDiffuse = 0.75f;
                unselectedColour.rSpecular = 0.2f;
                unselectedColour.gSpecular = 0.2f;
                unselectedColour.bSpecular = 0.6f;
                unselectedColour.gloss = 20;

                selectedColour.rDiffuse = 0.773f;
                selectedColour.gDiffuse = 0.416f;
                selectedColour.bDiffuse = 0.192f;
                selectedColour.rSpecular = 0;
                selectedColour.gSpecular = 0.2f;
                selectedColour.bSpecular = 0;
                selectedColour.gloss = 20;

                highlightedColour.rDiffuse = 0;
                highlightedColour.gDiffuse = 0.55f;
                highlightedColour.bDiffuse = 0;
                highlightedColour.rSpecular = 0;
                highlightedColour.gSpecular = 0.2f;
                highlightedColour.bSpecular = 0;
                highlightedColour.gloss = 20;
            }
        }

        ~DisplayManagerHoopsGridLayout()
        {
            // Fallback for when Dispose was never called; Dispose then suppresses any further
            // finalization.
            Dispose();
        }

        /// <summary>
        /// Plain flag. Setting it moves no camera and draws no ruler; ToggleCloseup does both.
        /// </summary>
        public bool InCloseUpMode
        {
            get { return inCloseUpMode; }
            set
            {
                inCloseUpMode = value;
            }
        }

        /// <summary>
        /// RotateMeshes reads this as degrees per 10⁸ ticks, that is per 10 seconds. A value of 36
        /// turns the shells one full turn every 100 seconds.
        /// </summary>
        public int RotationSpeed
        {
            get { return rotationSpeed; }
            set { rotationSpeed = value; }
        }

        /// <summary>
        /// While true, RotateMeshes returns at once and the shells keep their current angle.
        /// </summary>
        public bool IsRotationStopped
        {
            get { return isRotationStopped; }
            set { isRotationStopped = value; }
        }

        #region mutateurs du gridLayout

        public void Dispose()
        {
            // Deleting 'all' removes every sheet, part and ruler. Both views are disposed before
            // the model they display, and the controller reference is dropped. GC.SuppressFinalize
            // keeps the finalizer from running Dispose a second time.
            HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
            HCS.Delete_Segment("all");
            HCS.Close_Segment();
            mainDisplayBaseView.Dispose();
            searchDisplayBaseView.Dispose();
            gridBaseModel.Dispose();
            browserController = null;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region mutateurs Hoops

        /// <summary>
        /// Creates the shared HOOPS database on first use, then one model and two views onto it.
        /// The model gets a text font, an empty 'all' segment and handedness settings. Each view
        /// gets flat rendering, display lists, dynamic highlighting and a double-buffered driver.
        /// Lights, background and cameras come last because they read the views' keys. The cameras
        /// set here use cellSize 0, so SetupForLayout calls SetupCameras again.
        /// </summary>
        private void InitHoops(Control inControl)
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (ObnoLioUtilityClass.hdb == null)
                {
                    ObnoLioUtilityClass.Init();
                }
                this.gridBaseModel = new HBaseModel();
                gridBaseModel.Init();
                HCS.Define_System_Options(
                    "license = (customer = obnolio, product = (im, kanji, classic), key = HOOPS_LICENSE_KEY_PLACEHOLDER)"
                    );
                // Font files are looked up in the process's current directory, which is where the
                // frahv.ttf set below must be found.
                HCS.Define_System_Options("font directory = .");
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());

                // Text size 0.02 in object-relative units with transforms on, so labels scale and
                // turn with the model. LoadPart and ShowRuler override the size with smaller fonts
                // in their own text segments.
                HCS.Set_Text_Font("name = frahv.ttf, transforms=on, size=0.02 oru");
                // Creates the empty 'all' root that every sheet, part and ruler path passes
                // through; ClearAll recreates it the same way.
                HCS.Open_Segment("all");
                HCS.Close_Segment();
                // Right-handed coordinates fit the camera setup, in which the camera sits at
                // positive Z looking toward the origin and the sheets recede along −Z.
                HCS.Set_Handedness("right");
                HCS.Set_Heuristics("polygon handedness = left");
                HCS.Set_Heuristics("partial erase");
                HCS.Close_Segment();
                // Both views take the same model, so geometry inserted once appears in both
                // windows; only their cameras and lights differ.
                this.mainDisplayBaseView = new HBaseView(gridBaseModel, null, null, null, currentControl.Handle);
                this.mainDisplayBaseView.Init();
                this.mainDisplayBaseView.SetDynamicHighlighting(true);
                this.mainDisplayBaseView.SetDisplayListMode(true);
                this.mainDisplayBaseView.RenderFlat();
                // Double buffering is a driver option, so it is set on each view's driver segment
                // separately.
                string driver = this.mainDisplayBaseView.GetDriverPath();
                HCS.Open_Segment(driver);
                HCS.Set_Driver_Options("double buffering");
                HCS.Close_Segment();
                this.searchDisplayBaseView =
                    new HBaseView(gridBaseModel, null, null, null, currentSearchControl.Handle);
                this.searchDisplayBaseView.Init();
                this.searchDisplayBaseView.SetDynamicHighlighting(true);
                this.searchDisplayBaseView.SetDisplayListMode(true);
                this.searchDisplayBaseView.RenderFlat();
                driver = this.searchDisplayBaseView.GetDriverPath();
                HCS.Open_Segment(driver);
                HCS.Set_Driver_Options("double buffering");
                HCS.Close_Segment();
                SetupLights();
                SetupBackground();
                SetupCameras();
            }
        }

        private void SetupLights()
        {
            SetupMainDisplayLights();
            SetupSearchDisplayLights();
        }

        /// <summary>
        /// Lights live under each view's own lights key, so the search view needs its own copy.
        /// Ambient light is full white on the scene, and two white distant lights with slightly
        /// dimmer specular are given directions (0, 0, 1) and (0, 50, 4).
        /// </summary>
        private void SetupMainDisplayLights()
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Open_Segment_By_Key(mainDisplayBaseView.GetSceneKey());
                HCS.Set_Color_By_Value("ambient", "RGB", 1d, 1d, 1d);
                HCS.Close_Segment();
                HCS.Open_Segment_By_Key(mainDisplayBaseView.GetLightsKey());
                HCS.Open_Segment("light1");
                HCS.Set_Color("lights = (diffuse = (r=1 g=1 b=1), specular = (r=0.8 g=0.8 b=0.8))");
                HCS.Insert_Distant_Light(0d, 0d, 1d);
                HCS.Close_Segment();
                HCS.Open_Segment("light2");
                HCS.Set_Color("lights = (diffuse = (r=1 g=1 b=1), specular = (r=0.8 g=0.8 b=0.8))");
                HCS.Insert_Distant_Light(0d, 50d, 4d);
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        /// <summary>
        /// Same setup as the main lights but under the search view's lights key, with segment names
        /// that differ from light1 and light2.
        /// </summary>
        private void SetupSearchDisplayLights()
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Open_Segment_By_Key(searchDisplayBaseView.GetSceneKey());
                HCS.Set_Color_By_Value("ambient", "RGB", 1d, 1d, 1d);
                HCS.Close_Segment();
                HCS.Open_Segment_By_Key(searchDisplayBaseView.GetLightsKey());
                HCS.Open_Segment("light3");
                HCS.Set_Color("lights = (diffuse = (r=1 g=1 b=1), specular = (r=0.8 g=0.8 b=0.8))");
                HCS.Insert_Distant_Light(0d, 0d, 1d);
                HCS.Close_Segment();
                HCS.Open_Segment("light4");
                HCS.Set_Color("lights = (diffuse = (r=1 g=1 b=1), specular = (r=0.8 g=0.8 b=0.8))");
                HCS.Insert_Distant_Light(0d, 50d, 4d);
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }


        private void SetupBackground()
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                // Top and bottom colours are equal, so the window gradient is a flat light blue in
                // both views.
                HPoint topColour = new HPoint(0.4928f, 0.6208f, 1f);
                HPoint bottomColour = new HPoint(0.4928f, 0.6208f, 1f);
                this.mainDisplayBaseView.SetWindowColor(topColour, bottomColour);
                this.searchDisplayBaseView.SetWindowColor(topColour, bottomColour);
            }
        }

        /// <summary>
        /// The main camera is set first because SetupSearchDisplayCamera reads the sheet-view
        /// offsets that SetupMainCamera computes.
        /// </summary>
        private void SetupCameras()
        {
            SetupMainCamera();
            SetupSearchDisplayCamera();
        }

        private void SetupMainCamera()
        {
            // Sets the sheet-view offsets as multiples of cellSize and points the main camera from
            // them at the origin, the centre of sheet 0. The zoomed offsets are the sheet-view
            // offset minus a target half a cell up, divided by 5; DollyToHighlightedPart adds them
            // to a cell's position. With cellSize 0.2 the camera sits at (0.14, 0.07, 0.8) and the
            // zoomed offset is (0.028, −0.006, 0.16).
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                this.xCameraOffsetSheetView = this.cellSize * 0.7f;
                this.yCameraOffsetSheetView = this.cellSize * 0.35f;
                this.zCameraOffsetSheetView = this.cellSize * 4.0f;
                float targetX = 0;
                float targetY = this.cellSize * 0;
                float targetZ = this.cellSize * 0;
                float zoomedTargetX = targetX;
                float zoomedTargetY = this.cellSize * 0.5f;
                float zoomedTargetZ = targetZ;
                float zoomFactor = 5;
                this.xCameraOffsetZoomed = (xCameraOffsetSheetView - zoomedTargetX) / zoomFactor;
                this.yCameraOffsetZoomed = (yCameraOffsetSheetView - zoomedTargetY) / zoomFactor;
                this.zCameraOffsetZoomed = (zCameraOffsetSheetView - zoomedTargetZ) / zoomFactor;
                HPoint cameraPosition = new HPoint(xCameraOffsetSheetView, yCameraOffsetSheetView, zCameraOffsetSheetView);
                HPoint targetPosition = new HPoint(targetX, targetY, targetZ);
                HPoint cameraUpVector = new HPoint(0, 1, 0);
                HCamera mainDisplayCamera = new HCamera();
                mainDisplayCamera.position = cameraPosition;
                mainDisplayCamera.target = targetPosition;
                mainDisplayCamera.up_vector = cameraUpVector;
                mainDisplayCamera.projection = "perspective";
                mainDisplayCamera.field_height = 1.1f * worldSize;
                mainDisplayCamera.field_width = 1.1f * worldSize;
                mainDisplayBaseView.SetCamera(mainDisplayCamera);
            }
        }

        private void SetupSearchDisplayCamera()
        {
            // Aims from the close-up offset toward the sheet-view camera position mirrored through
            // the origin. It therefore looks along the same line as the main camera but from one
            // sixth of the distance. With cellSize 0.2 the target is (−0.14, −0.07, −0.8) and the
            // offsets are (0.28, 0.14, 1.6) / 12. MoveSearchDisplayCameraToHighlightedPart reuses
            // these offsets for each cell.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                float targetX = 0 - this.xCameraOffsetSheetView;
                float targetY = 0 - this.yCameraOffsetSheetView;
                float targetZ = 0 - this.zCameraOffsetSheetView;
                float zoomFactor = 12;
                this.xCameraOffsetCloseup = (xCameraOffsetSheetView - targetX) / zoomFactor;
                this.yCameraOffsetCloseup = (yCameraOffsetSheetView - targetY) / zoomFactor;
                this.zCameraOffsetCloseup = (zCameraOffsetSheetView - targetZ) / zoomFactor;
                HPoint cameraPosition =
                    new HPoint(xCameraOffsetCloseup, yCameraOffsetCloseup, zCameraOffsetCloseup);
                HPoint targetPosition = new HPoint(targetX, targetY, targetZ);
                HPoint cameraUpVector = new HPoint(0, 1, 0);
                HCamera searchDisplayCamera = new HCamera();
                searchDisplayCamera.position = cameraPosition;
                searchDisplayCamera.target = targetPosition;
                searchDisplayCamera.up_vector = cameraUpVector;
                searchDisplayCamera.projection = "perspective";
                searchDisplayCamera.field_height = 1.1f * worldSize;
                searchDisplayCamera.field_width = 1.1f * worldSize;
                searchDisplayBaseView.SetCamera(searchDisplayCamera);
            }
        }
        #endregion

        #region methodes du gridLayout
        public void SetLayout(GridLayout inLayout, int inNumSheetsToDisplay)
        {
            // inNumSheetsToDisplay sets the window width. The old pending and ready parts are
            // cleared under runningLock so the lists stay consistent with callbacks running at the
            // same time. The layout is stored before SetupForLayout runs, because SetupForLayout
            // reads it for sizes and for the first highlight.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                // Pending mesh and bitmap handlers from the previous layout are detached and the lists
                // emptied. This stops parts from the old layout from reaching Render after the
                // switch.
                if (unreadyMeshPartsList != null)
                {
                    lock (runningLock)
                    {
                        foreach (Part part in unreadyMeshPartsList)
                        {
                            part.MeshReady -= new MeshReadyEventHandler(AddReadyMeshPart);
                        }
                        unreadyMeshPartsList.Clear();
                        foreach (Part part in unreadyBitmapPartsList)
                        {
                            part.BitmapLoaded -= new BitmapLoadedEventHandler(AddReadyBitmapPart);
                        }
                        unreadyBitmapPartsList.Clear();
                    }
                }
                if (readyMeshPartsList != null)
                {
                    lock (runningLock)
                    {
                        readyMeshPartsList.Clear();
                        readyBitmapPartsList.Clear();
                    }
                }
                this.layout = inLayout;
                this.numSheetsToDisplay = inNumSheetsToDisplay;
                SetupForLayout();
            }
        }

        private void SetupForLayout()
        {
            // Rebuilds the scene for the stored layout in a fixed order. It clears the model,
            // resets the scale and sets the window to sheets 0 through numSheetsToDisplay − 1
            // (capped at the last sheet). It then clears the selection, highlights the middle cell
            // of sheet 0 and sets cellSize. Last, it loads the window, places the cameras and
            // colours the parts. cellSize must be set before LoadCurrentSheets and SetupCameras
            // because both scale by it.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                ClearAll();
                this.haveFixedScaleForParts = false;
                this.currentFrontSheet = 0;
                // Example: ZNum 10 with 3 sheets to display gives a rear of 2, while ZNum 2 gives
                // a rear of 1.
                this.currentRearSheet = Math.Min(currentFrontSheet + this.numSheetsToDisplay - 1,
                                                 this.layout.ZNum - 1);
                this.loadedSheets = new bool[layout.ZNum];
                this.currentCumulativeRotation = 0f;
                this.currentTime = DateTime.Now;

                // The first highlight is the middle cell, found by taking the floor of half of
                // each dimension: a 5 × 4 grid starts at (2, 2, 0). This block is skipped when the
                // controller has no parts, and then the controller's highlight is left untouched.
                if (browserController.NumParts > 0)
                {
                    browserController.ClearSelectedParts();
                    layout.CurrentHighlightedX = (int)Math.Floor(((float)layout.XNum) / 2);
                    layout.CurrentHighlightedY = (int)Math.Floor(((float)layout.YNum) / 2);
                    layout.CurrentHighlightedZ = 0;
                    Part firstPart = layout[layout.CurrentHighlightedX, layout.CurrentHighlightedY,
                                            layout.CurrentHighlightedZ];
                    browserController.HighlightedPart = firstPart;
                    browserController.AddSelectedPart(firstPart);
                }
                this.cellSize = worldSize / layout.XNum;
                this.InCloseUpMode = false;
                LoadCurrentSheets();
                SetupCameras();
                SetPartColours();
            }
        }

        private void ClearAll()
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                // Deletes 'all' with everything under it and recreates it empty, so the sheet
                // segments can be rebuilt under the same path. SetupForLayout resets loadedSheets
                // right after this.
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Delete_Segment("all");
                HCS.Open_Segment("all");
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        private void AddWall(int sheetNum)
        {
            // Builds, inside the sheet segment the caller has open, a thin left wall at x = −0.5
            // and a floor at y = −0.5, each spanning the sheet and ±cellSize/8 in Z, plus an
            // 'n/total' label. The wall inherits the sheet's Z translation.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Open_Segment("wall");
                #region polygon
                HC_Point[] p = new HC_Point[4];
                p[0].X = -worldSize / 2;
                p[0].Y = -worldSize / 2;
                p[0].Z = cellSize / 8;
                p[1].X = -worldSize / 2;
                p[1].Y = +worldSize / 2;
                p[1].Z = cellSize / 8;
                p[2].X = -worldSize / 2;
                p[2].Y = +worldSize / 2;
                p[2].Z = -cellSize / 8;
                p[3].X = -worldSize / 2;
                p[3].Y = -worldSize / 2;
                p[3].Z = -cellSize / 8;
                // Corners are written in reverse order, p3 to p0. This fixes which side counts as
                // the polygon's front under the polygon handedness heuristic set in InitHoops.
                float[] vertices = new float[3 * 4];
                vertices[0] = p[3].X;
                vertices[1] = p[3].Y;
                vertices[2] = p[3].Z;

                vertices[3] = p[2].X;
                vertices[4] = p[2].Y;
                vertices[5] = p[2].Z;

                vertices[6] = p[1].X;
                vertices[7] = p[1].Y;
                vertices[8] = p[1].Z;

                vertices[9] = p[0].X;
                vertices[10] = p[0].Y;
                vertices[11] = p[0].Z;

                HCS.Insert_Polygon(vertices.Length / 3, vertices);

                // The corner array and vertex buffer are reused for the floor. The floor buffer is
                // inserted after the label, but the segment colour covers both polygons either
                // way.
                p[0].X = -worldSize / 2;
                p[0].Y = -worldSize / 2;
                p[0].Z = cellSize / 8;
                p[1].X = -worldSize / 2;
                p[1].Y = -worldSize / 2;
                p[1].Z = -cellSize / 8;
                p[2].X = worldSize / 2;
                p[2].Y = -worldSize / 2;
                p[2].Z = -cellSize / 8;
                p[3].X = worldSize / 2;
                p[3].Y = -worldSize / 2;
                p[3].Z = cellSize / 8;
                vertices[0] = p[3].X;
                vertices[1] = p[3].Y;
                vertices[2] = p[3].Z;

                vertices[3] = p[2].X;
                vertices[4] = p[2].Y;
                vertices[5] = p[2].Z;

                vertices[6] = p[1].X;
                vertices[7] = p[1].Y;
                vertices[8] = p[1].Z;

                vertices[9] = p[0].X;
                vertices[10] = p[0].Y;
                vertices[11] = p[0].Z;

                HCS.Open_Segment("text");
                HCS.Set_Color("text = black");
                float xOffset = +worldSize / 20;
                float yOffset = 0;
                float zOffset = 0;
                // The label sits at the floor's front-left corner shifted 0.05 to the right, at Z
                // 0 rather than at the corner's Z. Sheet 0 of 12 reads '1/12'.
                HCS.Insert_Text(p[0].X + xOffset, p[0].Y + yOffset, 0 + zOffset,
                                (sheetNum + 1) + "/" + this.layout.ZNum);
                HCS.Close_Segment();

                HCS.Insert_Polygon(vertices.Length / 3, vertices);
                string colour = "white";
                // Walls cycle colour by sheet index so that neighbouring sheets differ: 0 is blue,
                // 1 red, 2 green and 3 blue again. White remains only for a negative index, where
                // % gives a negative remainder.
                switch (sheetNum % 3)
                {
                    case 0:
                        colour = "blue";
                        break;
                    case 1:
                        colour = "red";
                        break;
                    case 2:
                        colour = "green";
                        break;
                }
                // Transmission 0.4 makes the wall faces partly see-through. Because it is set on
                // the 'wall' segment, it applies to both polygons regardless of when each was
                // inserted.
                HCS.Set_Color("faces = ( diffuse =" + colour + ", transmission = (r=0.4 g=0.4 b=0.4) )");
                HCS.Close_Segment();
                #endregion
            }
        }



        private void LoadSheet(int sheetNum)
        {
            // Builds one sheet segment, translated back to its Z, with a wall and one empty part
            // segment per occupied cell. Each part segment is translated to its cell centre and
            // coloured unselected. No part geometry is inserted here: each part starts an
            // asynchronous mesh or bitmap load, and LoadPart fills the segment when Render picks
            // the part up. The method returns at once for an index at or past ZNum or for a sheet
            // already loaded, and marks the sheet loaded only after all its segments are closed.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (sheetNum >= layout.ZNum)
                {
                    return;
                }
                if (loadedSheets[sheetNum])
                {
                    return;
                }
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string sheetSegmentName = "sheet_" + sheetNum;
                HCS.Open_Segment(sheetSegmentName);
                float zPos = this.CalculateZPosFromIndex(sheetNum);
                HCS.Translate_Object(0, 0, zPos);
                AddWall(sheetNum);
                for (int y = 0; y < this.layout.YNum; y++)
                {
                    for (int x = 0; x < this.layout.XNum; x++)
                    {
                        Part part = layout[x, y, sheetNum];
                        if (part == null)
                        {
                            continue;
                        }
                        string partName = part.PropertySet.GetValue(PartPropertySet.NameKey);
                        // Cell coordinates are encoded in this segment name. RotateMeshes,
                        // SetPartColours, OpenPartSegmentXYZ and FindHighlightPart all rebuild or
                        // parse this exact pattern, so it must be changed everywhere at once.
                        string partSegmentName = "part_x" + x + "_y" + y + "_z" + sheetNum;
                        HCS.Open_Segment(partSegmentName);
                        float xPos = this.CalculateXPosFromIndex(x);
                        float yPos = this.CalculateYPosFromIndex(y);
                        HCS.Translate_Object(xPos, yPos, 0);
                        // Invariant culture keeps the decimal separator a '.', which the HOOPS
                        // option string needs; a comma-decimal culture would produce 'r=0,6'.
                        HCS.Set_Color("geometry = ( diffuse = (  r=" + unselectedColour.rDiffuse.ToString(CultureInfo.InvariantCulture) + " g="
                                      + unselectedColour.gDiffuse.ToString(CultureInfo.InvariantCulture) + " b="
                                      + unselectedColour.bDiffuse.ToString(CultureInfo.InvariantCulture) + "), specular = ( r="
                                      + unselectedColour.rSpecular.ToString(CultureInfo.InvariantCulture) + " g="
                                      + unselectedColour.gSpecular.ToString(CultureInfo.InvariantCulture) + " b="
                                      + unselectedColour.bSpecular.ToString(CultureInfo.InvariantCulture) + "), gloss = "
                                      + unselectedColour.gloss.ToString(CultureInfo.InvariantCulture) + ")");
                        string extension;
                        string externalFileName = part.PropertySet.GetValue(PartPropertySet.FullNameKey);
                        // Files whose extension MeshLoader does not accept for shape search are
                        // shown as bitmaps, and the rest load meshes. AddReadyMeshPart switches a
                        // part to a bitmap if its mesh turns out empty.
                        if (!(MeshLoader.AcceptsExtensionForShapeSearch(externalFileName, out extension)))
                        {
                            // The handler is attached before the load starts. Adding the part to
                            // the pending list and starting the load both happen under
                            // runningLock, so the completion handler cannot remove the part before
                            // it has been added.
                            part.BitmapLoaded += new BitmapLoadedEventHandler(AddReadyBitmapPart);
                            lock (runningLock)
                                {
                                    unreadyBitmapPartsList.Add(part);
                                    part.LoadBitmapAsynch();
                                }
                        }
                        else
                        {
                            part.MeshReady += new MeshReadyEventHandler(AddReadyMeshPart);
                            lock (runningLock)
                            {
                                    unreadyMeshPartsList.Add(part);
                                    part.LoadMeshAsynch();
                            }
                        }
                        HCS.Close_Segment();
                    }
                }

                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
                // Recolours the whole window so the new sheet's parts show their highlight or
                // selection state straight away.
                SetPartColours();
                loadedSheets[sheetNum] = true;
            }
        }

        public void AddReadyMeshPart(object sender, EventArgs e)
        {
            // MeshReady handler. It detaches itself, removes the part from the pending mesh list,
            // and then either queues the part for Render if the mesh has vertices or starts a
            // bitmap load. A null mesh is treated as an empty one, so parts without a mesh also
            // end up as bitmaps. Senders that are not a Part are ignored.
            Part readyPart = sender as Part;
            if (readyPart != null)
            {
                readyPart.MeshReady -= new MeshReadyEventHandler(AddReadyMeshPart);
                lock (runningLock)
                {
                    if (unreadyMeshPartsList != null)
                    {
                        unreadyMeshPartsList.Remove(readyPart);
                    }
                }
                Mesh partMesh = readyPart.Mesh ?? new Mesh(new Vertex[0], new UnitFaceNormal[0], new Face[0]);
                if (partMesh.Vertices.Length > 0)
                {
                    lock (runningLock)
                    {
                        readyMeshPartsList.Add(readyPart);
                    }
                } else {
                    readyPart.BitmapLoaded += new BitmapLoadedEventHandler(AddReadyBitmapPart);
                    lock (runningLock)
                    {
                        unreadyBitmapPartsList.Add(readyPart);
                        readyPart.LoadBitmapAsynch();
                    }
                }
            }
        }

        public void AddReadyBitmapPart(object sender, EventArgs e)
        {
            // BitmapLoaded handler. It detaches itself, removes the part from the pending bitmap
            // list and queues it for Render. The part is queued even when its bitmap is null;
            // LoadPart then adds no billboard for it.
            Part readyPart = sender as Part;
            if (readyPart != null)
            {
                readyPart.BitmapLoaded -= new BitmapLoadedEventHandler(AddReadyBitmapPart);
                lock (runningLock)
                {
                    if (unreadyBitmapPartsList != null)
                    {
                        unreadyBitmapPartsList.Remove(readyPart);
                    }
                }
                lock (runningLock)
                {
                    readyBitmapPartsList.Add(readyPart);
                }
            }
        }
        private void LoadPart(Part part, MeshOrBitmap meshOrBitmap)
        {
            // Inserts a ready part's geometry into its existing part segment, finding the cell
            // from the part through layout.GetPartXYZ. If that sheet was dropped after the load
            // started, the part is discarded. Meshes become a scaled shell in a 'shell'
            // subsegment, and bitmaps become a textured quad with a hidden border in a 'billboard'
            // subsegment. Render is the only caller, and it holds both locks.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                int x = 0;
                int y = 0;
                int z = 0;
                layout.GetPartXYZ(part, ref x, ref y, ref z);
                if (!loadedSheets[z])
                {
                    return;
                }
                // Opens model/all/sheet/part. ClosePartSegment at the end closes those four
                // levels, so every path in between must open and close its own segments in pairs.
                OpenPartSegmentXYZ(x, y, z);
                if (meshOrBitmap == MeshOrBitmap.Mesh) {
                    // The mesh is scaled so its largest dimension is 0.4 of a cell, and centred on
                    // its extents. With cellSize 0.2 that is 0.08, which is also the ruler length
                    // drawn by ShowRuler. Once a fixed scale is set, a part scaledCellSize long
                    // gets that size and every other part keeps its size relative to it.
                    float maxSize = this.partSizePropOfCell * cellSize;
                    if (haveFixedScaleForParts)
                        maxSize *= part.Mesh.Extents.MaxLength / scaledCellSize;
                    Mesh partMesh = part.Mesh.CloneToMaxDimensionAndCentreByExtents(maxSize);
                    HCS.Open_Segment("shell");
                    float[] verticesPos = HoopsTranslator.ConvertVerticesToHoops(partMesh);
                    int[] faceVertices = HoopsTranslator.ConvertFacesToHoops(partMesh);
                    HCS.Insert_Shell(verticesPos.Length / 3, verticesPos, faceVertices.Length, faceVertices);
                    HCS.Close_Segment();
                    // The file-name label goes below and in front of the part, at (0, −0.08, 0.08)
                    // for cellSize 0.2, in a smaller 0.01 font.
                    if (this.showFileNames) {
                        HCS.Open_Segment("text");
                        HCS.Set_Text_Font("name = frahv.ttf, transforms=on, size=0.01 oru");
                        HCS.Set_Color("text = ( diffuse = black, transmission = (r=1 g=1 b=1)");
                        HCS.Insert_Text(0, -0.8 * cellSize / 2, 0.8 * cellSize / 2, part.Uri.AbsolutePath);
                        HCS.Close_Segment();
                    }
                }
                else
                {
                    // The image quad is square at 0.55 of a cell per side whatever the bitmap's
                    // aspect: 0.11 wide with cellSize 0.2, with corners at ±0.055.
                    float aspectRatioFactor = 0.55f;
                    HC_Point originalTopLeft;
                    HC_Point originalTopRight;
                    HC_Point originalBottomLeft;
                    HC_Point originalBottomRight;
                    originalTopLeft.X = -0.5f * aspectRatioFactor * cellSize;
                    originalTopLeft.Y = 0.5f * aspectRatioFactor * cellSize;
                    originalTopLeft.Z = 0;

                    originalTopRight.X = 0.5f * aspectRatioFactor * cellSize;
                    originalTopRight.Y = 0.5f * aspectRatioFactor * cellSize;
                    originalTopRight.Z = 0;

                    originalBottomLeft.X = -0.5f * aspectRatioFactor * cellSize;
                    originalBottomLeft.Y = -0.5f * aspectRatioFactor * cellSize;
                    originalBottomLeft.Z = 0;

                    originalBottomRight.X = 0.5f * aspectRatioFactor * cellSize;
                    originalBottomRight.Y = -0.5f * aspectRatioFactor * cellSize;
                    originalBottomRight.Z = 0;

                    // The order top-left, top-right, bottom-left, bottom-right is the row-by-row
                    // vertex order of the 2 × 2 grid passed to KInsert_Mesh.
                    float[] verticesPos = new float[4*3];
                    verticesPos[0] = originalTopLeft.X;
                    verticesPos[1] = originalTopLeft.Y;
                    verticesPos[2] = originalTopLeft.Z;

                    verticesPos[3] = originalTopRight.X;
                    verticesPos[4] = originalTopRight.Y;
                    verticesPos[5] = originalTopRight.Z;

                    verticesPos[6] = originalBottomLeft.X;
                    verticesPos[7] = originalBottomLeft.Y;
                    verticesPos[8] = originalBottomLeft.Z;

                    verticesPos[9] = originalBottomRight.X;
                    verticesPos[10] = originalBottomRight.Y;
                    verticesPos[11] = originalBottomRight.Z;



                    // The border quad is 10% larger, at ±0.0605 with cellSize 0.2, and lies 0.002
                    // cells behind the image, so it shows only as a frame around the picture.
                    float[] borderVerticesPos = new float[4 * 3];
                    float borderSizeFactor = 1.1f;
                    float borderDisplacementZ = -0.002f * cellSize;
                    borderVerticesPos[0] = originalTopLeft.X * borderSizeFactor;
                    borderVerticesPos[1] = originalTopLeft.Y * borderSizeFactor;
                    borderVerticesPos[2] = borderDisplacementZ;

                    borderVerticesPos[3] = originalTopRight.X * borderSizeFactor;
                    borderVerticesPos[4] = originalTopRight.Y * borderSizeFactor;
                    borderVerticesPos[5] = borderDisplacementZ;

                    borderVerticesPos[6] = originalBottomLeft.X * borderSizeFactor;
                    borderVerticesPos[7] = originalBottomLeft.Y * borderSizeFactor;
                    borderVerticesPos[8] = borderDisplacementZ;

                    borderVerticesPos[9] = originalBottomRight.X * borderSizeFactor;
                    borderVerticesPos[10] = originalBottomRight.Y * borderSizeFactor;
                    borderVerticesPos[11] = borderDisplacementZ;

                    // One (u, v, w) triple per vertex, in the same order as verticesPos: top-left
                    // maps to (0, 1) and bottom-right to (1, 0), with the third value 0.
                    float[] texcoords = new float[4 * 3];
                    texcoords[0] = 0.0f;
                    texcoords[1] = 1.0f;
                    texcoords[2] = 0.0f;

                    texcoords[3] = 1.0f;
                    texcoords[4] = 1.0f;
                    texcoords[5] = 0.0f;

                    texcoords[6] = 0.0f;
                    texcoords[7] = 0.0f;
                    texcoords[8] = 0.0f;

                    texcoords[9] = 1.0f;
                    texcoords[10] = 0.0f;
                    texcoords[11] = 0.0f;


                    Bitmap bitmap = part.Bitmap;
                    if (bitmap!=null) {
                        // Copies the pixels row by row into packed RGB, three bytes per pixel,
                        // dropping alpha. Pixel (j, i) starts at byte 3 × (i × width + j), so in a
                        // 4-wide bitmap, column 1 of row 2 starts at byte 27.
                        byte[] pixelData = new byte[3*bitmap.Width*bitmap.Height];
                        for (int i=0; i < bitmap.Height; i++) {
                            for (int j=0; j < bitmap.Width; j++) {
                                Color pixel = bitmap.GetPixel(j, i);
                                pixelData[3*(i*bitmap.Width+j)] = pixel.R;
                                pixelData[3*(i*bitmap.Width+j)+1] = pixel.G;
                                pixelData[3*(i*bitmap.Width+j)+2] = pixel.B;
                            }
                        }
                        // The image is inserted in an invisible subsegment so that it exists only
                        // as a named texture source. Its name, like the texture's, includes the
                        // cell coordinates, so each billboard's names are distinct.
                        HCS.Open_Segment("billboard");
                        HCS.Open_Segment("image");
                        HCS.Set_Visibility("off");
                        string imageName = "image_x" + x + "_y" + y + "_z" + z;
                        HCS.Insert_Image(0, 0, 0, "RGB, name = " + imageName, bitmap.Width, bitmap.Height, pixelData); 
                        HCS.Close_Segment();
                        int texturedMeshKey = HCS.KInsert_Mesh(2, 2, verticesPos);
                        HCS.Set_Rendering_Options("no color interpolation, no color index interpolation, texture interpolation = on");
                        HCS.MSet_Vertex_Parameters(texturedMeshKey, 0, 4, 3, texcoords);
                        string textureName = "texture_x" + x + "_y" + y + "_z" + z;
                        // 'modulate' combines the texture with the face colour and lighting, and
                        // specular is set to black so the picture shows no shiny highlights.
                        HCS.Define_Local_Texture(textureName, "source  = " + imageName + ", modulate");
                        HCS.Set_Color("faces = (specular = black, diffuse = " + textureName+")");

                        // The border starts hidden. SetPartColours turns its faces on and
                        // recolours it when the part is highlighted or selected.
                        HCS.Open_Segment("border");
                        HCS.Insert_Mesh(2, 2, borderVerticesPos);
                        HCS.Set_Color("geometry = ( diffuse = (r=0.0 g=0.55 b=0.0), specular = (r=0.0 g=0.2 b=0.0), gloss = 1.0 )");
                        HCS.Set_Visibility("off");
                        HCS.Close_Segment();
                        HCS.Close_Segment();
                    }
                }
                ClosePartSegment();
            }
        }

        private float CalculateXPosFromIndex(int index)
        {
            // Cell centre along X is −0.5 + (index + 0.5) × cellSize. With cellSize 0.2, index 0
            // gives −0.4, index 2 gives 0 and index 4 gives 0.4. Indices outside the grid give
            // positions off the sheet.
            return -worldSize / 2 + (index + 0.5f) * this.cellSize;
        }

        private float CalculateYPosFromIndex(int index)
        {
            // Rows use the same formula, so row 0 is at the bottom, at y = −0.4 with cellSize 0.2.
            return -worldSize / 2 + (index + 0.5f) * this.cellSize;
        }

        private float CalculateZPosFromIndex(int index)
        {
            // Sheets recede along −Z by index × 3.5 × cellSize, so sheet 3 sits at −2.1 with
            // cellSize 0.2.
            return -index * sheetSeparationPropOfCell * this.cellSize;
        }

        private void RotateMeshes()
        {
            // Spins every shell in the window about rotationAxis by an angle proportional to the
            // time since the previous call. Only the 'shell' subsegments turn, so billboards and
            // file-name labels stay put. For a bitmap-only cell, opening 'shell' just creates or
            // reuses an empty segment.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (isRotationStopped)
                {
                    return;
                }
                DateTime timeNow = DateTime.Now;
                // A tick is 100 ns, so dividing by 10⁸ turns 0.5 s (5,000,000 ticks) into 0.05.
                // With RotationSpeed 100, each shell then turns 5 degrees.
                float elapsedTime = (timeNow.Ticks - this.currentTime.Ticks) / 100000000.0f;
                this.currentTime = timeNow;
                float speedResult = elapsedTime * this.RotationSpeed;
                // Rotate_Object composes with the shell's existing transform, so each call adds
                // speedResult to the angle. Only this running total is kept modulo 90: 85 + 10
                // gives 5.
                this.currentCumulativeRotation = (this.currentCumulativeRotation + speedResult);
                this.currentCumulativeRotation %= 90.0f;
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                for (int z = currentFrontSheet; z <= currentRearSheet; z++)
                {
                    string sheetSegmentName = "sheet_" + z;
                    HCS.Open_Segment(sheetSegmentName);
                    for (int y = 0; y < this.layout.YNum; y++)
                    {
                        for (int x = 0; x < this.layout.XNum; x++)
                        {
                            if (layout[x, y, z] != null)
                            {
                                string partSegmentName = "part_x" + x + "_y" + y + "_z" + z;
                                HCS.Open_Segment(partSegmentName);
                                HCS.Open_Segment("shell");
                                    if (rotationAxis == RotationAxis.Y)
                                    {
                                        HCS.Rotate_Object(0,speedResult,0);
                                    } else if (rotationAxis==RotationAxis.X) {
                                        HCS.Rotate_Object(speedResult,0,0);
                                    }
                                HCS.Close_Segment();
                                HCS.Close_Segment();
                            }
                        }
                    }
                    HCS.Close_Segment();
                }
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        private void ResetMeshRotations()
        {
            // Rotates every shell in the window back by the recorded cumulative angle about the
            // current axis, then zeroes the record. It must run before rotationAxis changes, as in
            // ToggleRotationAxis, because the reverse rotation has to use the same axis as the
            // forward one.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                for (int z = currentFrontSheet; z <= currentRearSheet; z++)
                {
                    string sheetSegmentName = "sheet_" + z;
                    HCS.Open_Segment(sheetSegmentName);
                    for (int y = 0; y < this.layout.YNum; y++)
                    {
                        for (int x = 0; x < this.layout.XNum; x++)
                        {
                            if (layout[x, y, z] != null)
                            {
                                string partSegmentName = "part_x" + x + "_y" + y + "_z" + z;
                                HCS.Open_Segment(partSegmentName);
                                HCS.Open_Segment("shell");

                                if (rotationAxis == RotationAxis.Y)
                                {
                                    HCS.Rotate_Object(0, -this.currentCumulativeRotation, 0);
                                }
                                else if (rotationAxis == RotationAxis.X)
                                {
                                    HCS.Rotate_Object(-this.currentCumulativeRotation, 0, 0);
                                }
                                HCS.Close_Segment();
                                HCS.Close_Segment();
                            }
                        }
                    }
                    HCS.Close_Segment();
                }
                HCS.Close_Segment();
                HCS.Close_Segment();
                this.currentCumulativeRotation = 0;
            }
        }

        public void Render()
        {
            // One frame: inserts geometry for every part that finished loading since the last
            // frame, clears both ready lists, advances the shell rotation and forces both views to
            // redraw. runningLock is held while draining, so no callback can add to a list during
            // the foreach, which would make the enumerator throw.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                lock (runningLock)
                {
                    foreach (Part part in readyMeshPartsList)
                    {
                        LoadPart(part, MeshOrBitmap.Mesh);
                    }
                    foreach (Part part in readyBitmapPartsList)
                    {
                        LoadPart(part, MeshOrBitmap.Bitmap);
                    }
                    readyMeshPartsList.Clear();
                    readyBitmapPartsList.Clear();
                }
                RotateMeshes();
                HCS.Control_Update_By_Key(mainDisplayBaseView.GetViewKey(), "redraw everything");
                mainDisplayBaseView.Update();

                HCS.Control_Update_By_Key(searchDisplayBaseView.GetViewKey(), "redraw everything");
                searchDisplayBaseView.Update();
            }
        }

        public void HighlightUp()
        {
            // Up and down change the row, and right and left change the column, by one. No range
            // check is made here; HighlightMove reads the cell at the new indices.
            layout.CurrentHighlightedY += 1;
            HighlightMove();
        }

        public void HighlightDown()
        {
            layout.CurrentHighlightedY -= 1;
            HighlightMove();
        }

        public void HighlightRight()
        {
            layout.CurrentHighlightedX += 1;
            HighlightMove();
        }

        public void HighlightLeft()
        {
            layout.CurrentHighlightedX -= 1;
            HighlightMove();
        }

        public void HighlightForward()
        {
            // Moves the highlight one sheet deeper, but only within the loaded window: at
            // currentRearSheet it does nothing, so the window has to move first.
            if (layout.CurrentHighlightedZ >= this.currentRearSheet)
            {
                return;
            }
            else
            {
                layout.CurrentHighlightedZ += 1;
                HighlightMove();
            }
        }

        public void HighlightBackward()
        {
            // Moves the highlight one sheet nearer, stopping at currentFrontSheet for the same
            // reason.
            if (layout.CurrentHighlightedZ <= this.currentFrontSheet)
            {
                return;
            }
            else
            {
                layout.CurrentHighlightedZ -= 1;
                HighlightMove();
            }
        }

        public void HighlightMove()
        {
            // Applies a changed highlight index. The part at the new cell becomes the controller's
            // highlighted part and is added to the selection, the colours are refreshed, and the
            // main camera follows in close-up mode. The search camera always moves to the cell.
            Part selectedPart = layout[layout.CurrentHighlightedX, layout.CurrentHighlightedY, layout.CurrentHighlightedZ];
            browserController.HighlightedPart = selectedPart;
            browserController.AddSelectedPart(selectedPart);
            SetPartColours();
            if (InCloseUpMode)
            {
                DollyToHighlightedPart();
            }
            MoveSearchDisplayCameraToHighlightedPart();
        }

        public void ToggleCloseup()
        {
                // Entering close-up glides first and shows the ruler last; DollyToHighlightedPart
                // only shows the ruler when the flag is already set, so the explicit ShowRuler
                // covers entry. Leaving removes the ruler before the camera returns to the front
                // sheet's overview.
                if (InCloseUpMode)
                {
                    RemoveRuler();
                    DollyToSheetView();
                    this.InCloseUpMode = false;
                }
                else
                {
                    DollyToHighlightedPart();
                    this.InCloseUpMode = true;
                    ShowRuler();
                }
        }

        private void ShowRuler()
        {
            // Draws a double-headed arrow above the highlighted cell, labelled with a length in mm
            // and the part's name. Parts without a mesh get no ruler. Any previous ruler is
            // removed first, so at most one 'ruler' segment exists. With cellSize 0.2 the bar sits
            // at y 0.065 and is 0.001 thick, and each arrowhead is 0.008 long and 0.004 tall.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (browserController.HighlightedPart.Mesh == null)
                {
                    return;
                }
                RemoveRuler();
                float xPos = CalculateXPosFromIndex(layout.CurrentHighlightedX);
                float yPos = CalculateYPosFromIndex(layout.CurrentHighlightedY);
                float zPos = CalculateZPosFromIndex(layout.CurrentHighlightedZ);
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string rulerSegmentName = "ruler";
                HCS.Open_Segment(rulerSegmentName);
                HCS.Translate_Object(xPos, yPos, zPos);
                HCS.Set_Color("geometry = black");
                float originalHeight = 0.005f;
                float originalWidth = 0.04f;
                float indentationWidth = 0.01f;
                float height = originalHeight*cellSize;
                float width = originalWidth*cellSize;
                float indentationSize = indentationWidth*cellSize;
                float rulerYPos = cellSize * 0.325f;
                // The ruler spans partSizePropOfCell of a cell, matching the size meshes are
                // scaled to in LoadPart. The label therefore gives the real length of the part's
                // longest side, or the fixed scale's length once one is set. With cellSize 0.2 it
                // runs from −0.04 to 0.04.
                float xTailStart = -0.5f * cellSize * partSizePropOfCell;
                float xTailEnd = 0.5f * cellSize * partSizePropOfCell;
                HC_Point rulerP1, rulerP2, rulerP3, rulerP4, rulerP5, rulerP6, rulerP7, rulerP8, rulerP9, rulerP10;
                rulerP1.X = xTailStart;
                rulerP1.Y = rulerYPos;
                rulerP1.Z = 0;
                rulerP2.X = xTailStart+width;
                rulerP2.Y = rulerYPos+indentationSize;
                rulerP2.Z = 0;
                rulerP3.X = xTailStart+width;
                rulerP3.Y = rulerYPos+0.5f*height;
                rulerP3.Z = 0;
                rulerP4.X = xTailEnd-width;
                rulerP4.Y = rulerYPos+0.5f*height;
                rulerP4.Z = 0;
                rulerP5.X = xTailEnd-width;
                rulerP5.Y = rulerYPos+indentationSize;
                rulerP5.Z = 0;
                rulerP6.X = xTailEnd;
                rulerP6.Y = rulerYPos;
                rulerP6.Z = 0;
                rulerP7.X = xTailEnd-width;
                rulerP7.Y = rulerYPos-indentationSize;
                rulerP7.Z = 0;
                rulerP8.X = xTailEnd-width;
                rulerP8.Y = rulerYPos-0.5f*height;
                rulerP8.Z = 0;
                rulerP9.X = xTailStart+width;
                rulerP9.Y = rulerYPos-0.5f*height;
                rulerP9.Z = 0;
                rulerP10.X = xTailStart+width;
                rulerP10.Y = rulerYPos-indentationSize;
                rulerP10.Z = 0;
                // The left and right arrowheads are triangles pointing out to the tail ends, and
                // the centre bar is the rectangle between the arrowheads' bases.
                float[] leftVertices = new float[3 * 3];
                leftVertices[0] = rulerP10.X;
                leftVertices[1] = rulerP10.Y;
                leftVertices[2] = rulerP10.Z;
                leftVertices[3] = rulerP2.X;
                leftVertices[4] = rulerP2.Y;
                leftVertices[5] = rulerP2.Z;
                leftVertices[6] = rulerP1.X;
                leftVertices[7] = rulerP1.Y;
                leftVertices[8] = rulerP1.Z;
                float[] rightVertices = new float[3*3];
                rightVertices[0] = rulerP7.X;
                rightVertices[1] = rulerP7.Y;
                rightVertices[2] = rulerP7.Z;
                rightVertices[3] = rulerP6.X;
                rightVertices[4] = rulerP6.Y;
                rightVertices[5] = rulerP6.Z;
                rightVertices[6] = rulerP5.X;
                rightVertices[7] = rulerP5.Y;
                rightVertices[8] = rulerP5.Z;
                float[] centreVertices = new float[4*3];
                centreVertices[0] = rulerP3.X;
                centreVertices[1] = rulerP3.Y;
                centreVertices[2] = rulerP3.Z;
                centreVertices[3] = rulerP9.X;
                centreVertices[4] = rulerP9.Y;
                centreVertices[5] = rulerP9.Z;
                centreVertices[6] = rulerP8.X;
                centreVertices[7] = rulerP8.Y;
                centreVertices[8] = rulerP8.Z;
                centreVertices[9] = rulerP4.X;
                centreVertices[10] = rulerP4.Y;
                centreVertices[11] = rulerP4.Z;
                HCS.Insert_Polygon(leftVertices.Length/3, leftVertices);
                HCS.Insert_Polygon(rightVertices.Length/3, rightVertices);
                HCS.Insert_Polygon(centreVertices.Length/3, centreVertices);
                Part selectedPart = browserController.HighlightedPart;
                float partSizeMM = haveFixedScaleForParts ? scaledCellSize : selectedPart.Mesh.Extents.MaxLength;
                string extension = selectedPart.PropertySet.GetValue(PartPropertySet.ExtensionKey);
                // Formatted with invariant culture, so 12.5 reads '12.5 mm' in every locale.
                string partSizeString = partSizeMM.ToString(CultureInfo.InvariantCulture) + " mm";
                float textIndentationFactor = 0.015f*cellSize;
                float textDropDistance = - rulerYPos;
                string partFileName = selectedPart.PropertySet.GetValue(PartPropertySet.NameKey);
                HCS.Open_Segment("text");
                HCS.Set_Text_Font("name = frahv.ttf, transforms=on, size=0.005 oru");
                HCS.Set_Color("text = ( diffuse = black, transmission = (r=1 g=1 b=1)");
                // The size label sits 0.003 above the bar with cellSize 0.2, and the file name
                // sits at −0.065, mirrored below the cell centre.
                HCS.Insert_Text(0, rulerYPos+textIndentationFactor, 0, partSizeString);
                HCS.Insert_Text(0, textDropDistance, 0, partFileName);
                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        private void RemoveRuler()
        {
            // Deletes all/ruler. ShowRuler calls this before drawing, and ToggleCloseup calls it
            // when leaving close-up.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string rulerSegmentName = "ruler";
                HCS.Delete_Segment(rulerSegmentName);
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        public void ToggleRotationAxis()
        {
            // Whichever axis is current, the shells are reset to their unrotated orientation
            // before the axis changes.
            if (rotationAxis==RotationAxis.X) {
                this.ResetMeshRotations();
                rotationAxis = RotationAxis.Y;
            } else {
                this.ResetMeshRotations();
                rotationAxis = RotationAxis.X;
            }
        }

        public void SheetsForward(int numSheetsForward)
        {
            // Moves the window deeper one sheet per step; it does nothing in close-up. Each step
            // drops the front sheet and advances it unless it is already last, loads the next rear
            // sheet if one exists, and recolours. The camera moves back one sheet spacing over 20
            // steps only if the front moved. Example: ZNum 10, 3 displayed, window 0–2: one step
            // gives 1–3 and moves the camera −0.7 in Z. Near the end, the rear stops at ZNum − 1
            // while the front keeps advancing, so the window shrinks.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (this.InCloseUpMode)
                {
                    return;
                }
                for (int i = 0; i < numSheetsForward; i++)
                {
                    bool doDolly = false;
                    if (this.currentFrontSheet < this.layout.ZNum - 1)
                    {
                        DropSheet(this.currentFrontSheet);
                        this.currentFrontSheet += 1;
                        doDolly = true;
                    }
                    if (this.currentRearSheet < this.layout.ZNum - 1)
                    {
                        LoadSheet(this.currentRearSheet + 1);
                        this.currentRearSheet += 1;
                    }
                    SetPartColours();
                    if (doDolly)
                    {
                        DollyCamera(0, 0, -sheetSeparationPropOfCell * this.cellSize, 20);
                    }
                }
            }
        }

        public void SheetsBackward(int numSheetsBackward)
        {
            // Reverse of SheetsForward: each step loads the previous sheet at the front, and drops
            // the rear only if the window is now wider than numSheetsToDisplay. Example with 3
            // displayed and window 8–9: one step gives 7–9, since 9 is not greater than 7 + 2, so
            // a window that shrank at the end grows back. Recolouring comes from LoadSheet.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (this.InCloseUpMode)
                {
                    return;
                }
                for (int i = 0; i < numSheetsBackward; i++)
                {
                    bool doDolly = false;
                    if (this.currentFrontSheet > 0)
                    {
                        this.currentFrontSheet -= 1;
                        LoadSheet(this.currentFrontSheet);
                        doDolly = true;
                    }
                    if (this.currentRearSheet > this.currentFrontSheet + this.numSheetsToDisplay - 1)
                    {
                        DropSheet(this.currentRearSheet);
                        this.currentRearSheet -= 1;
                    }
                    if (doDolly)
                    {
                        DollyCamera(0, 0, sheetSeparationPropOfCell * this.cellSize, 20);
                    }
                }
            }
        }

        public void GoToSheetWithDolly(int numSheet)
        {
            // Moves the window by single-sheet steps until numSheet is the front. It does nothing
            // in close-up or when numSheet is already the front.
            if (!InCloseUpMode)
            {
                if (numSheet > currentFrontSheet)
                {
                    SheetsForward(numSheet - currentFrontSheet);
                }
                else if (numSheet < currentFrontSheet)
                {
                    SheetsBackward(currentFrontSheet - numSheet);
                }
            }
        }

        public void BlockForward()
        {
            // Moves by a whole window width. Going forward, the steps stop taking effect once the
            // front reaches the last sheet.
            SheetsForward(this.numSheetsToDisplay);
        }

        public void BlockBackward()
        {
            SheetsBackward(this.numSheetsToDisplay);
        }

        private void SetSheetVisiblity(int sheetNum, bool isVisible)
        {
            // Shows or hides a loaded sheet's segment. Indices at or past ZNum and sheets not
            // loaded are ignored.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (sheetNum >= layout.ZNum)
                {
                    return;
                }
                if (!loadedSheets[sheetNum])
                {
                    return;
                }
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string sheetSegmentName = "sheet_" + sheetNum;
                HCS.Open_Segment(sheetSegmentName);
                if (isVisible)
                {
                    HCS.Set_Visibility("on");
                }
                else
                {
                    HCS.Set_Visibility("off");
                }
                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        private void DropSheet(int sheetNum)
        {
            // Deletes a loaded sheet's segment and clears its flag. Loads already running for
            // parts on that sheet still complete; LoadPart sees the cleared flag and discards
            // them.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (sheetNum >= layout.ZNum)
                {
                    return;
                }
                if (!loadedSheets[sheetNum])
                {
                    return;
                }
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string sheetSegmentName = "sheet_" + sheetNum;
                HCS.Delete_Segment(sheetSegmentName);
                HCS.Close_Segment();
                HCS.Close_Segment();
                loadedSheets[sheetNum] = false;
            }
        }

        private void SetSheetTransparency(int sheetNum, float transparency)
        {
            // Sets an equal r, g, b transmission on the sheet segment, where 0 is opaque and 1
            // fully transparent. It uses the same guards as DropSheet.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (sheetNum >= layout.ZNum)
                {
                    return;
                }
                if (!loadedSheets[sheetNum])
                {
                    return;
                }
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string sheetSegmentName = "sheet_" + sheetNum;
                HCS.Open_Segment(sheetSegmentName);
                string transparencyStr = transparency.ToString(CultureInfo.InvariantCulture);
                HCS.Set_Color("transmission = (r=" + transparencyStr + " g=" + transparencyStr + " b=" +
                              transparencyStr + ")");
                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        /// <summary>
        /// Opère un glissement de la caméra d'un déplacement donné
        /// </summary>
        private void DollyCameraBy(float dx, float dy, float dz)
        {
            // Moves both the position and the target of the main camera by the same vector in one
            // step, so the viewing direction is kept.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCamera camera = new HCamera();
                mainDisplayBaseView.GetCamera(camera);
                HPoint camPos = camera.position;
                HPoint camTarget = camera.target;
                float newXCamPos = camPos.x + dx;
                float newYCamPos = camPos.y + dy;
                float newZCamPos = camPos.z + dz;
                float newXCamTarget = camTarget.x + dx;
                float newYCamTarget = camTarget.y + dy;
                float newZCamTarget = camTarget.z + dz;
                HPoint newCamPos = new HPoint(newXCamPos, newYCamPos, newZCamPos);
                HPoint newCamTarget = new HPoint(newXCamTarget, newYCamTarget, newZCamTarget);
                camera.position = newCamPos;
                camera.target = newCamTarget;
                mainDisplayBaseView.SetCamera(camera);
            }
        }

        /// <summary>
        /// Opère un glissement de la caméra d'un déplacement donné, en plusieurs étapes
        /// </summary>
        private void DollyCamera(float dx, float dy, float dz, int numSteps)
        {
            // Animates the same kind of shift in numSteps equal parts from the starting camera.
            // Step i sets start + d × (i + 1) / numSteps, so the last step lands exactly on start
            // + d. With dz −0.7 and 20 steps, each step moves −0.035. The shells rotate on every
            // step, and numSteps 0 moves nothing.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCamera camera = new HCamera();
                mainDisplayBaseView.GetCamera(camera);
                HPoint camPos = camera.position;
                HPoint camTarget = camera.target;
                for (int i = 0; i < numSteps; i++)
                {
                    float newXCamPos = camPos.x + dx * (i + 1) / numSteps;
                    float newYCamPos = camPos.y + dy * (i + 1) / numSteps;
                    float newZCamPos = camPos.z + dz * (i + 1) / numSteps;
                    float newXCamTarget = camTarget.x + dx * (i + 1) / numSteps;
                    float newYCamTarget = camTarget.y + dy * (i + 1) / numSteps;
                    float newZCamTarget = camTarget.z + dz * (i + 1) / numSteps;
                    HPoint newCamPos = new HPoint(newXCamPos, newYCamPos, newZCamPos);
                    HPoint newCamTarget = new HPoint(newXCamTarget, newYCamTarget, newZCamTarget);
                    camera.position = newCamPos;
                    camera.target = newCamTarget;
                    mainDisplayBaseView.SetCamera(camera);
                    RotateMeshes();
                }
            }
        }

        /// <summary>
        /// Opère un glissement de la caméra jusqu'à une certaine position
        /// </summary>
        private void DollyCameraTo(float x, float y, float z, int numSteps)
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                // Same stepped move as DollyCamera, but the shift is the difference from the
                // current position to (x, y, z). The target moves by the same shift, so the camera
                // arrives at the given point still facing its old direction. numSteps 1 makes a
                // single jump.
                HCamera camera = new HCamera();
                mainDisplayBaseView.GetCamera(camera);
                HPoint camPos = camera.position;
                HPoint camTarget = camera.target;
                float dx = x - camPos.x;
                float dy = y - camPos.y;
                float dz = z - camPos.z;
                for (int i = 0; i < numSteps; i++)
                {
                    float newXCamPos = camPos.x + dx * (i + 1) / numSteps;
                    float newYCamPos = camPos.y + dy * (i + 1) / numSteps;
                    float newZCamPos = camPos.z + dz * (i + 1) / numSteps;
                    float newXCamTarget = camTarget.x + dx * (i + 1) / numSteps;
                    float newYCamTarget = camTarget.y + dy * (i + 1) / numSteps;
                    float newZCamTarget = camTarget.z + dz * (i + 1) / numSteps;
                    HPoint newCamPos = new HPoint(newXCamPos, newYCamPos, newZCamPos);
                    HPoint newCamTarget = new HPoint(newXCamTarget, newYCamTarget, newZCamTarget);
                    camera.position = newCamPos;
                    camera.target = newCamTarget;
                    mainDisplayBaseView.SetCamera(camera);
                    RotateMeshes();
                }
            }
        }

        /// <summary>
        /// Opère un glissement de la caméra jusqu'à une certaine position
        /// </summary>
        private void DollyCameraTo(float x, float y, float z, float targetX, float targetY, float targetZ, int numSteps)
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCamera camera = new HCamera();
                mainDisplayBaseView.GetCamera(camera);
                HPoint camPos = camera.position;
                HPoint camTarget = camera.target;
                float diffTargetX = targetX - camTarget.x;
                float diffTargetY = targetY - camTarget.y;
                float diffTargetZ = targetZ - camTarget.z;
                float diffCamPosX = x - camPos.x;
                float diffCamPosY = y - camPos.y;
                float diffCamPosZ = z - camPos.z;
                for (int i = 0; i < numSteps; i++)
                {
                    float newXCamPos = camPos.x + diffCamPosX / numSteps;
                    float newYCamPos = camPos.y + diffCamPosY / numSteps;
                    float newZCamPos = camPos.z + diffCamPosZ / numSteps;
                    float newXCamTarget = camTarget.x + diffTargetX / numSteps;
                    float newYCamTarget = camTarget.y + diffTargetY / numSteps;
                    float newZCamTarget = camTarget.z + diffTargetZ / numSteps;
                    HPoint newCamTarget = new HPoint(newXCamTarget, newYCamTarget, newZCamTarget);
                    HPoint newCamPos = new HPoint(newXCamPos, newYCamPos, newZCamPos);
                    camera.position = newCamPos;
                    mainDisplayBaseView.SetCamera(camera);
                    RotateMeshes();
                }
            }
        }

        public void DollyToHighlightedPart()
        {
            // Close-up move: the camera goes to the highlighted cell's centre plus the zoomed
            // offset, so cell (2, 2, 0) at cellSize 0.2 gives (0.028, −0.006, 0.16). If the
            // highlighted sheet is outside the window, the window is first rebuilt starting at
            // that sheet so the part exists. The ruler is redrawn at the new cell when close-up is
            // already on.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                float xPos = CalculateXPosFromIndex(layout.CurrentHighlightedX);
                float yPos = CalculateYPosFromIndex(layout.CurrentHighlightedY);
                float zPos = CalculateZPosFromIndex(layout.CurrentHighlightedZ);
                float camPosX = xPos + this.xCameraOffsetZoomed;
                float camPosY = yPos + this.yCameraOffsetZoomed;
                float camPosZ = zPos + this.zCameraOffsetZoomed;
                if (layout.CurrentHighlightedZ > currentRearSheet ||
                    layout.CurrentHighlightedZ < currentFrontSheet)
                {
                    DropCurrentSheets();
                    this.currentFrontSheet = layout.CurrentHighlightedZ;
                    this.currentRearSheet = Math.Min(currentFrontSheet + this.numSheetsToDisplay - 1,
                                                     layout.ZNum - 1);
                    LoadCurrentSheets();
                }
                SetPartColours();
                if (this.inCloseUpMode)
                {
                    ShowRuler();
                }
                DollyCameraTo(camPosX, camPosY, camPosZ, 20);
            }
        }

        public void MoveSearchDisplayCameraToHighlightedPart()
        {
            // Places the search camera at the highlighted cell plus the close-up offset, looking
            // at the cell minus the sheet-view offset; this repeats SetupSearchDisplayCamera's
            // geometry moved to the cell. The HCamera is filled from the main camera before
            // position and target are replaced, so its other settings, such as projection and
            // field, come from the main view.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                float xPos = CalculateXPosFromIndex(layout.CurrentHighlightedX);
                float yPos = CalculateYPosFromIndex(layout.CurrentHighlightedY);
                float zPos = CalculateZPosFromIndex(layout.CurrentHighlightedZ);
                float camPosX = xPos + this.xCameraOffsetCloseup;
                float camPosY = yPos + this.yCameraOffsetCloseup;
                float camPosZ = zPos + this.zCameraOffsetCloseup;
                HCamera camera = new HCamera();
                mainDisplayBaseView.GetCamera(camera);
                HPoint cameraPosition =
                    new HPoint(camPosX, camPosY, camPosZ);
                HPoint targetPosition = new HPoint(xPos - this.xCameraOffsetSheetView,
                                                   yPos - this.yCameraOffsetSheetView,
                                                   zPos - this.zCameraOffsetSheetView);
                camera.position = cameraPosition;
                camera.target = targetPosition;
                searchDisplayBaseView.SetCamera(camera);
            }
        }

        public void MoveToHighlightedPartSheet()
        {
            // Always rebuilds the window starting at the highlighted sheet, even if that sheet was
            // already loaded, then moves the main camera in one step. In close-up it goes to the
            // close-up point; otherwise it goes to the sheet view of the new front sheet, e.g.
            // front 3 at cellSize 0.2 gives camera Z 0.8 − 2.1 = −1.3.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                DropCurrentSheets();
                this.currentFrontSheet = layout.CurrentHighlightedZ;
                this.currentRearSheet = Math.Min(currentFrontSheet + this.numSheetsToDisplay - 1,
                                                 layout.ZNum - 1);
                LoadCurrentSheets();
                if (InCloseUpMode)
                {
                    DollyToHighlightedPart();
                }
                else
                {
                    float dx = this.xCameraOffsetSheetView;
                    float dy = this.yCameraOffsetSheetView;
                    float dz = this.zCameraOffsetSheetView + this.CalculateZPosFromIndex(this.currentFrontSheet);
                    DollyCameraTo(dx, dy, dz, 1);
                }
                SetPartColours();
            }
        }

        public void EnsureHighlightedPartDisplayed()
        {
            // Like MoveToHighlightedPartSheet, but rebuilds the window only when the highlighted
            // sheet lies outside it, and also repositions the search camera.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (layout.CurrentHighlightedZ > currentRearSheet ||
                    layout.CurrentHighlightedZ < currentFrontSheet)
                {
                    DropCurrentSheets();
                    this.currentFrontSheet = layout.CurrentHighlightedZ;
                    this.currentRearSheet = Math.Min(currentFrontSheet + this.numSheetsToDisplay - 1,
                                                     layout.ZNum - 1);
                    LoadCurrentSheets();
                }
                if (InCloseUpMode)
                {
                    DollyToHighlightedPart();
                }
                else
                {
                    float dx = this.xCameraOffsetSheetView;
                    float dy = this.yCameraOffsetSheetView;
                    float dz = this.zCameraOffsetSheetView + this.CalculateZPosFromIndex(this.currentFrontSheet);
                    DollyCameraTo(dx, dy, dz, 1);
                }
                MoveSearchDisplayCameraToHighlightedPart();
                SetPartColours();
            }
        }

        public void DollyToHighlightedPartSheet()
        {
            // Rebuilds the window only if needed, then glides in 20 steps to the sheet view of the
            // front sheet, whether or not close-up is on.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                if (layout.CurrentHighlightedZ > currentRearSheet ||
                    layout.CurrentHighlightedZ < currentFrontSheet)
                {
                    DropCurrentSheets();
                    this.currentFrontSheet = layout.CurrentHighlightedZ;
                    this.currentRearSheet = Math.Min(currentFrontSheet + this.numSheetsToDisplay - 1,
                                                     layout.ZNum - 1);
                    LoadCurrentSheets();
                }
                float dx = this.xCameraOffsetSheetView;
                float dy = this.yCameraOffsetSheetView;
                float dz = this.zCameraOffsetSheetView + this.CalculateZPosFromIndex(this.currentFrontSheet);
                SetPartColours();
                DollyCameraTo(dx, dy, dz, 20);
            }
        }

        public void MoveToSheetAndMoveHighlightedPart(int sheet)
        {
            // The sheet index is set first so that MoveToHighlightedPartSheet builds that window;
            // HighlightMove then highlights, selects and frames the cell that is now on screen.
            layout.CurrentHighlightedZ = sheet;
            MoveToHighlightedPartSheet();
            this.HighlightMove();
        }

        private void DropCurrentSheets()
        {
            // Drops every sheet in the window. The front and rear indices are left unchanged for
            // the caller to reset.
            for (int i = currentFrontSheet; i <= currentRearSheet; i++)
            {
                DropSheet(i);
            }
        }

        private void LoadCurrentSheets()
        {
            // Loads every sheet in the window; LoadSheet skips any that are already loaded.
            for (int i = currentFrontSheet; i <= currentRearSheet; i++)
            {
                LoadSheet(i);
            }
        }

        private void DollyToSheetView()
        {
            // Glides back to the overview of the current front sheet, the same point that
            // DollyToHighlightedPartSheet aims for.
            float dx = this.xCameraOffsetSheetView;
            float dy = this.yCameraOffsetSheetView;
            float dz = this.zCameraOffsetSheetView + this.CalculateZPosFromIndex(this.currentFrontSheet);
            DollyCameraTo(dx, dy, dz, 20);
        }

        private void OpenHighlightedPartSegment()
        {
            OpenPartSegmentXYZ(layout.CurrentHighlightedX, layout.CurrentHighlightedY, layout.CurrentHighlightedZ);
        }

        private void OpenPartSegmentXYZ(int x, int y, int z)
        {
            // Opens model/all/sheet_z/part_xX_yY_zZ and leaves all four levels open, so
            // ClosePartSegment must follow. Column and row wrap around: C# % keeps the sign, so
            // with 5 columns −1 % 5 = −1 becomes 4, and 7 becomes 2. The sheet is clamped to
            // 0..ZNum − 1 instead. If the part segment does not exist, opening it creates an empty
            // one.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                x = x % layout.XNum;
                if (x < 0)
                {
                    x = x + layout.XNum;
                }
                y = y % layout.YNum;
                if (y < 0)
                {
                    y = y + layout.YNum;
                }
                if (z >= layout.ZNum)
                {
                    z = layout.ZNum - 1;
                }
                if (z < 0)
                {
                    z = 0;
                }
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                string sheetSegmentName = "sheet_" + z;
                HCS.Open_Segment(sheetSegmentName);
                string partSegmentName = "part_x" + x + "_y" + y + "_z" + z;
                HCS.Open_Segment(partSegmentName);
            }
        }

        private void ClosePartSegment()
        {
            // Closes the four segments that OpenPartSegmentXYZ opened.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        private void CloseHighlightedPartSegment()
        {
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                ClosePartSegment();
            }
        }

        private void UnsetHighlightedPartColour()
        {
            // Sets a grey colour on the highlighted cell's part segment and hides its billboard
            // border. For the shell, the colour that SetPartColours set on the 'shell' subsegment
            // takes precedence over this one.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                OpenHighlightedPartSegment();
                HCS.Set_Color(
                    "geometry = ( diffuse = (r=0.55 g=0.55 b=0.55), specular = (r=0.2 g=0.2 b=0.2), gloss = 1.0 )");
                  HCS.Open_Segment("billboard");
                  HCS.Open_Segment("border");
                  HCS.Set_Visibility("off");
                  HCS.Close_Segment();
                  HCS.Close_Segment();
                CloseHighlightedPartSegment();
            }
        }

        private void SetHighlightedPartColour()
        {
            // Green counterpart of UnsetHighlightedPartColour that shows the border; the shell's
            // own colour still takes precedence.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                OpenHighlightedPartSegment();
                HCS.Set_Color(
                    "geometry = ( diffuse = (r=0.0 g=0.55 b=0.0), specular = (r=0.0 g=0.2 b=0.0), gloss = 1.0 )");
                  HCS.Open_Segment("billboard");
                  HCS.Open_Segment("border");
                  HCS.Set_Visibility("on");
                  HCS.Close_Segment();
                  HCS.Close_Segment();
                CloseHighlightedPartSegment();
            }
        }

        public void SetPartColours()
        {
            // Walks every occupied cell in the window and gives its shell and billboard border one
            // of three looks. A part that is the controller's highlighted part (compared by
            // reference) gets the highlighted look; otherwise a part the controller lists as
            // selected gets the selected look; any other part is unselected with its border
            // hidden. Opening 'shell' creates it if the geometry has not arrived yet, so a shell
            // inserted later by LoadPart already has its colour.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                HCS.Open_Segment_By_Key(gridBaseModel.GetModelKey());
                HCS.Open_Segment("all");
                for (int z = currentFrontSheet; z <= currentRearSheet; z++)
                {
                    string sheetSegmentName = "sheet_" + z;
                    HCS.Open_Segment(sheetSegmentName);
                    for (int y = 0; y < this.layout.YNum; y++)
                    {
                        for (int x = 0; x < this.layout.XNum; x++)
                        {
                            Part part = layout[x, y, z];
                            if (part == null)
                            {
                                continue;
                            }
                            string partSegmentName = "part_x" + x + "_y" + y + "_z" + z;
                            if (browserController.HighlightedPart == part)
                            {
                                HCS.Open_Segment(partSegmentName);
                                HCS.Open_Segment("shell");

                                HCS.Set_Color(
                                    "geometry = ( diffuse = (  r=" + highlightedColour.rDiffuse.ToString(CultureInfo.InvariantCulture) +
                                    " g=" + highlightedColour.gDiffuse.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    highlightedColour.bDiffuse.ToString(CultureInfo.InvariantCulture) + "), specular = ( r=" +
                                    highlightedColour.rSpecular.ToString(CultureInfo.InvariantCulture) + " g=" + highlightedColour.gSpecular.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    highlightedColour.bSpecular.ToString(CultureInfo.InvariantCulture) + "), gloss = " + highlightedColour.gloss.ToString(CultureInfo.InvariantCulture) + ")");
                                HCS.Close_Segment();
                                  HCS.Open_Segment("billboard");
                                  HCS.Open_Segment("border");
                                  HCS.Set_Visibility("faces = on");
                                    HCS.Set_Color(
                                    "geometry = ( diffuse = (  r=" + highlightedColour.rDiffuse.ToString(CultureInfo.InvariantCulture) +
                                    " g=" + highlightedColour.gDiffuse.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    highlightedColour.bDiffuse.ToString(CultureInfo.InvariantCulture) + "), specular = ( r=" +
                                    highlightedColour.rSpecular.ToString(CultureInfo.InvariantCulture) + " g=" + highlightedColour.gSpecular.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    highlightedColour.bSpecular.ToString(CultureInfo.InvariantCulture) + "), gloss = " + highlightedColour.gloss.ToString(CultureInfo.InvariantCulture) + ")");
                                  HCS.Close_Segment();
                                  HCS.Close_Segment();

                                HCS.Close_Segment();
                            }
                            else if (browserController.IsPartSelected(part))
                            {
                                HCS.Open_Segment(partSegmentName);
                                HCS.Open_Segment("shell");

                                HCS.Set_Color(
                                    "geometry = ( diffuse = (  r=" + selectedColour.rDiffuse.ToString(CultureInfo.InvariantCulture) +
                                    " g=" + selectedColour.gDiffuse.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    selectedColour.bDiffuse.ToString(CultureInfo.InvariantCulture) + "), specular = ( r=" +
                                    selectedColour.rSpecular.ToString(CultureInfo.InvariantCulture) + " g=" + selectedColour.gSpecular.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    selectedColour.bSpecular.ToString(CultureInfo.InvariantCulture) + "), gloss = " + selectedColour.gloss.ToString(CultureInfo.InvariantCulture) + ")");
                                HCS.Close_Segment();
                                  HCS.Open_Segment("billboard");
                                  HCS.Open_Segment("border");
                                  HCS.Set_Visibility("faces = on");
                                  HCS.Set_Color(
                                    "geometry = ( diffuse = (  r=" +
                                    selectedColour.rDiffuse.ToString(CultureInfo.InvariantCulture) + " g=" +
                                    selectedColour.gDiffuse.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    selectedColour.bDiffuse.ToString(CultureInfo.InvariantCulture) +
                                    "), specular = ( r=" +
                                    selectedColour.rSpecular.ToString(CultureInfo.InvariantCulture) + " g=" +
                                    selectedColour.gSpecular.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    selectedColour.bSpecular.ToString(CultureInfo.InvariantCulture) +
                                    "), gloss = " + selectedColour.gloss.ToString(CultureInfo.InvariantCulture) + ")");
                                  HCS.Close_Segment();
                                  HCS.Close_Segment();

                                HCS.Close_Segment();
                            }
                            else
                            {
                                HCS.Open_Segment(partSegmentName);
                                HCS.Open_Segment("shell");

                                HCS.Set_Color(
                                    "geometry = ( diffuse = (  r=" + unselectedColour.rDiffuse.ToString(CultureInfo.InvariantCulture) +
                                    " g=" + unselectedColour.gDiffuse.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    unselectedColour.bDiffuse.ToString(CultureInfo.InvariantCulture) + "), specular = ( r=" +
                                    unselectedColour.rSpecular.ToString(CultureInfo.InvariantCulture) + " g=" + unselectedColour.gSpecular.ToString(CultureInfo.InvariantCulture) + " b=" +
                                    unselectedColour.bSpecular.ToString(CultureInfo.InvariantCulture) + "), gloss = " + unselectedColour.gloss.ToString(CultureInfo.InvariantCulture) + ")");
                                HCS.Close_Segment();
                                  HCS.Open_Segment("billboard");
                                  HCS.Open_Segment("border");
                                  HCS.Set_Visibility("off");
                                  HCS.Close_Segment();
                                  HCS.Close_Segment();
                                HCS.Close_Segment();
                            }
                        }
                    }
                    HCS.Close_Segment();
                }
                HCS.Close_Segment();
                HCS.Close_Segment();
            }
        }

        public Part FindHighlightPart(MouseEventArgs mouseEvent, Control control)
        {
            // Hit-tests the main view at the mouse position and returns the Part in the cell that
            // was hit, or null. Pixels map to −1..1 with Y flipped: on an 800 × 600 control, (600,
            // 150) gives (0.5, 0.5). The selection path is searched for the first part_xX_yY_zZ
            // name, whose numbers index the layout, so 'part_x3_y1_z4' gives (3, 1, 4). The
            // highlight indices are not changed here.
            lock (ObnoLioUtilityClass.hoopsRunningLock)
            {
                double x = (2.0*mouseEvent.X/control.Size.Width) - 1;
                double y = -((2.0*mouseEvent.Y/control.Size.Height) - 1);
                string driverPath = this.mainDisplayBaseView.GetDriverPath();
                Part selectedPart = null;
                int result = HCS.Compute_Selection(driverPath, "", "v", x, y);
                if (result > 0)
                {
                    StringBuilder path = new StringBuilder(1000);
                    HCS.Show_Selection_Pathname(path);
                    Regex partRegex = new Regex(@"part_x\d+_y\d+_z\d+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    MatchCollection partMatches = partRegex.Matches(path.ToString());
                    if (partMatches.Count > 0)
                    {
                        string matchedPart = partMatches[0].Value;
                        Regex xRegex = new Regex(@"x\d+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                        Regex yRegex = new Regex(@"y\d+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                        Regex zRegex = new Regex(@"z\d+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                        MatchCollection xMatches = xRegex.Matches(matchedPart);
                        MatchCollection yMatches = yRegex.Matches(matchedPart);
                        MatchCollection zMatches = zRegex.Matches(matchedPart);
                        // TrimStart removes the letter before parsing; the segment pattern
                        // guarantees that at least one digit follows it.
                        int xIndex = Int32.Parse(xMatches[0].Value.TrimStart('x'));
                        int yIndex = Int32.Parse(yMatches[0].Value.TrimStart('y'));
                        int zIndex = Int32.Parse(zMatches[0].Value.TrimStart('z'));
                        this.SetPartColours();
                        selectedPart = this.layout[xIndex, yIndex, zIndex];
                    }
                }
                return selectedPart;
            }
        }
        public void ConfirmHighlightedPartXYZ(Part inPart)
        {
            // Hands the part to the layout so it can set its highlighted indices from it. No
            // recolouring or camera move happens here.
            layout.SetHighlightedXYZ(inPart);
        }

        public void SetScaledCellSizeAndRedraw(float inScaledCellSize)
        {
            // Switches all parts to a common scale. Every loaded sheet is dropped and rebuilt, so
            // LoadPart rescales each mesh against inScaledCellSize and ShowRuler labels that
            // length. Zero or negative values are ignored and leave the current mode. The rebuild
            // restarts the asynchronous loads, so parts reappear as Render picks them up.
            if (inScaledCellSize > 0)
            {
                this.scaledCellSize = inScaledCellSize;
                this.haveFixedScaleForParts = true;
                DropCurrentSheets();
                LoadCurrentSheets();
            }
        }

        public void UnSetScaledCellSizeAndRedraw()
        {
            // Returns to per-part scaling, where each mesh fills 0.4 of its cell, by rebuilding
            // the window the same way.
            this.haveFixedScaleForParts = false;
            DropCurrentSheets();
            LoadCurrentSheets();
        }

        #endregion
	}
}
