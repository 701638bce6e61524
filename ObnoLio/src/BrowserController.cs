using System;
using System.Collections;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;

namespace ObnoLio
{
    #region Lightweight Browser Controller Class

    /// <summary>
    ///     Controller to coordinate the application - synchronised from webbrowser
    /// </summary>
    public class BrowserController : IDisposable
    {
        #region Behaviour methods

        #region Constructor

        #region Public constructors

        /// <summary>
        ///     Constructor that takes the hosting window
        /// </summary>
        /// <param name="inDisplayControl">Parent window for the display control</param>
        /// <param name="inSearchDisplayControl">Window used to show the query part and search results</param>
        /// <param name="inNumPartsPerAxis">Number of parts per axis to be displayed</param>
        /// <param name="inNumSheetsToDisplay">Initial number of sheets to be displayed</param>
        /// <param name="inSeed">Seed for KMeans clustering.</param>
        public BrowserController(Control inDisplayControl, Control inSearchDisplayControl, int inNumPartsPerAxis,
            int inNumSheetsToDisplay, int inSeed)
        {
            currentSignaturePrototype = new BasicSignature();
            currentDisplayControl = inDisplayControl;
            currentSearchDisplayControl = inSearchDisplayControl;

            seed = inSeed;
            numPartsPerAxis = inNumPartsPerAxis;
            numSheetsToDisplay = inNumSheetsToDisplay;
            displayManager = new DisplayManagerHoopsGridLayout(this, currentDisplayControl, currentSearchDisplayControl);
            layoutManager = new LayoutManager();
            pageList = new ArrayList();
        }

        #endregion

        #endregion

        #region Public behaviour

        /// <summary>
        ///     Current layout used for display
        /// </summary>
        public Layout CurrentLayout => currentLayout;

        /// <summary>
        ///     Number of parts loaded
        /// </summary>
        public int NumParts => orderedPartsList.Count;

        /// <summary>
        /// List of all parts in the initial shapestore. Needed for the the sorting queries
        /// </summary>
        public ArrayList OrderedPartsList => orderedPartsList;

        /// <summary>
        ///     Part that the mouse is highlighting - has small blocker
        /// </summary>
        public virtual Part HighlightedPart
        {
            // Keeps the field and the display manager's highlight in step. Assigning the field
            // directly, as the query methods do, skips the display update.
            set
            {
                highlightedPart = value;
                displayManager.ConfirmHighlightedPartXYZ(value);
            }
            get => highlightedPart;
        }

        /// <summary>
        ///     Number of the sheet that is currently at the front of the display
        /// </summary>
        public int CurrentFrontSheet => displayManager?.currentFrontSheet + 1 ?? 0;

        #region Movement methods

        /// <summary>
        ///     Move to show the highlighted part at the front of the display
        /// </summary>
        public void MoveToHighlightedPartSheet()
        {
            displayManager.EnsureHighlightedPartDisplayed();
        }

        /// <summary>
        ///     Show the top left of the specified sheet at the front of the display
        /// </summary>
        /// <param name="sheet">The sheet to be shown</param>
        public void MoveToSheet(int sheet)
        {
            // Without Ctrl held, moving to another sheet clears the selection first. With Ctrl
            // held, the selection is kept so it can grow across sheets.
            if (!isControlDown) ClearSelectedParts();

            displayManager.MoveToSheetAndMoveHighlightedPart(sheet);
        }

        /// <summary>
        ///     Show the next sheet at the front of the display
        /// </summary>
        public void SheetForward()
        {
            displayManager.SheetsForward(1);
        }

        /// <summary>
        ///     Show the previous sheet at the front of the display
        /// </summary>
        public void SheetBackward()
        {
            displayManager.SheetsBackward(1);
        }

        /// <summary>
        ///     Move the highlighted part to the next part directly above it in the display
        /// </summary>
        public void HighlightUp()
        {
            // The same Ctrl rule applies to all six highlight moves: a plain move clears the
            // selection, and a move with Ctrl held keeps it.
            if (!isControlDown) ClearSelectedParts();

            displayManager.HighlightUp();
        }

        /// <summary>
        ///     Move the highlighted part to the next part directly below it in the display
        /// </summary>
        public void HighlightDown()
        {
            if (!isControlDown) ClearSelectedParts();

            displayManager.HighlightDown();
        }

        /// <summary>
        ///     Move the highlighted part to the next part directly to the left of it in the display
        /// </summary>
        public void HighlightLeft()
        {
            if (!isControlDown) ClearSelectedParts();

            displayManager.HighlightLeft();
        }

        /// <summary>
        ///     Move the highlighted part to the next part directly to the right of it in the display
        /// </summary>
        public void HighlightRight()
        {
            if (!isControlDown) ClearSelectedParts();

            displayManager.HighlightRight();
        }

        /// <summary>
        ///     Move the highlighted part to the part directly in front of it in the 3D stack
        /// </summary>
        public void HighlightForward()
        {
            if (!isControlDown) ClearSelectedParts();

            displayManager.HighlightForward();
        }

        /// <summary>
        ///     Move the highlighted part to the part directly behind it in the 3D stack
        /// </summary>
        public void HighlightBackward()
        {
            if (!isControlDown) ClearSelectedParts();

            displayManager.HighlightBackward();
        }

        /// <summary>
        ///     Toggle rotating parts on their horizontal axis to a rendering of the dataset
        /// </summary>
        public void TogglePartRotation()
        {
            displayManager.ToggleRotationAxis();
        }

        #endregion

        #region Parameters to control query

        public int Seed
        {
            get => seed;
            set => seed = value;
        }

        /// <summary>
        ///     The number of rows and columns there will be on each sheet of parts displayed
        /// </summary>
        public int NumPartsPerAxis
        {
            set => numPartsPerAxis = value;
            get => numPartsPerAxis;
        }

        /// <summary>
        ///     The number of sheets to display at once
        /// </summary>
        public int NumSheetsToDisplay
        {
            set => numSheetsToDisplay = value;
            get => numSheetsToDisplay;
        }

        /// <summary>
        ///     Scale the cell size to the size of the currently selected part - setting bounding boxes of each other part
        ///     to be the same as the selected part
        /// </summary>
        public void ScaleToSelectedPart()
        {
            if (highlightedPart != null)
            {
                // Only a positive extent is used. A part with zero size would give a cell size of
                // zero, so the call is skipped and the current scaling stays.
                var maxExtentLength = highlightedPart.Mesh.Extents.MaxLength;
                if (maxExtentLength > 0)
                    if (displayManager != null)
                        displayManager.SetScaledCellSizeAndRedraw(maxExtentLength);
            }
        }

        /// <summary>
        ///     Reset sizes to the standard - original full bounding box for each part
        /// </summary>
        public void ScaleEachPart()
        {
            displayManager.UnSetScaledCellSizeAndRedraw();
        }

        /// <summary>
        ///     The index of the page in pageList that is currently displayed
        /// </summary>
        public int CurrentPageIndex => currentPageIndex;

        /// <summary>
        ///     The object associated with the current page's query.  Can be used to discern the current query type.
        /// </summary>
        public object CurrentPageQueryClientObject => currentPageQueryClientData;

        /// <summary>
        ///     The list of parts that are currently selected and will be highlighted.  Set this to make another selection of
        ///     parts.
        /// </summary>
        public ArrayList SelectedPartsList
        {
            set
            {
                // The setter replaces the selection, clearing before it adds. AddSelectedParts
                // drops parts that are not in orderedPartsList and parts that appear twice.
                selectedPartsList.Clear();
                AddSelectedParts(value);
            }
            get => selectedPartsList;
        }

        /// <summary>
        ///     The list of result pages that are cached from queries.  Only the current page index is shown.
        /// </summary>
        public ArrayList PageList => pageList;

        /// <summary>
        ///     Whether to turn off close-up mode.  In close-up mode, only 9 cells at a time are displayed, for more detail
        /// </summary>
        public bool InCloseUpMode
        {
            get => displayManager.InCloseUpMode;
            set => displayManager.InCloseUpMode = value;
        }

        public int RotationSpeed
        {
            get => displayManager.RotationSpeed;
            set => displayManager.RotationSpeed = value;
        }

        public bool RotationStopped
        {
            get => displayManager.IsRotationStopped;
            set => displayManager.IsRotationStopped = value;
        }

        #endregion

        #region Incremental query support

        /// <summary>
        ///     Sets up the shapestore for another set of parts.  Creates a new shapestore, and also clears all selected parts.
        /// </summary>
        /// <param name="inPartsList">The list of Part objects to put into the new shapestore</param>
        private void SetupNewShapeStore(ArrayList inPartsList)
        {
            // Drop the meshes of the old shapestore (if one exists)
            if (currentShapeStore != null) currentShapeStore.DropMeshes();

            // Move set up new shapestore
            currentShapeStore = new ShapeStore(inPartsList, normalisationType, currentSignaturePrototype);

            // Reset the part selections etc. as they may not be in the next data set
            selectedPartsList = new ArrayList();
            // Only the field is cleared, so displayManager is not told there is no highlighted
            // part until the next time the HighlightedPart setter runs.
            highlightedPart = null;
        }

        /// <summary>
        ///     Registers the page to the end of the list, but also truncates the list at the page after the currently current
        ///     page
        /// </summary>
        /// <param name="inPage">(Optional) The new page to append to the list</param>
        private void RegisterPage(BrowserPage inPage)
        {
            // A null page is ignored, so currentPageIndex and the forward history stay as they
            // are.
            if (inPage == null) return;

            // Move up to the end of the current queries, i.e. removes queries after the current one in the series
            if (currentPageIndex < pageList.Count - 1)
                pageList.RemoveRange(currentPageIndex + 1, pageList.Count - (currentPageIndex + 1));

            // Set up the new current query
            currentPageQueryClientData = inPage.PageQueryClientData;

            // Add it in and register it as the current query
            pageList.Add(inPage);
            // currentPageIndex always ends on the page just added. It starts at -1, so the first
            // page lands at index 0. With 5 pages and index 2, pages 3 and 4 are removed and the
            // new page becomes index 3.
            ++currentPageIndex;
        }

        /// <summary>
        /// Shows the page at index from the history. An index outside 0..Count-1 is ignored, so
        /// Previous on the first page or Next on the last page does nothing.
        /// </summary>
        public void RetrievePage(int index)
        {
            if (index < 0 || index > pageList.Count - 1) return;

            // Move the current page to the front
            currentPageIndex = index;
            var currentPage = (BrowserPage)pageList[currentPageIndex];

            // Retrieve the last query
            currentShapeStore = currentPage.PageShapeStore;
            currentPageQueryClientData = currentPage.PageQueryClientData;

            // Reset the part selections etc. as they may not be in this shapestore
            if (currentShapeStore.PartsList.Count > 0)
            {
                // selectedPartsList is not cleared first, so parts selected on the previous page
                // stay in the list along with this page's first part.
                highlightedPart = (Part)currentShapeStore.PartsList[0];
                selectedPartsList.Add(highlightedPart);
            }

            // A page whose layout is not a GridLayout throws here, after currentShapeStore has
            // already changed.
            currentLayout = (GridLayout)currentPage.PageLayout;
            orderedPartsList = currentLayout.OrderedPartsList;

            displayManager.SetLayout(currentLayout, numSheetsToDisplay);
        }

        public void RetrievePreviousPage()
        {
            // Goes back one page in the history. The range check in RetrievePage stops this at the
            // first page.
            RetrievePage(currentPageIndex - 1);
        }

        public void RetrieveNextPage()
        {
            // Goes forward one page. The range check in RetrievePage stops this at the last page.
            RetrievePage(currentPageIndex + 1);
        }

        public void RetrieveFirstPage()
        {
            RetrievePage(0);
        }

        /// <summary>
        /// Shows the last page in the history. When the history is empty the index is -1, which
        /// RetrievePage ignores.
        /// </summary>
        public void RetrieveLastPage()
        {
            var pagelistLength = pageList.Count;
            RetrievePage(pagelistLength - 1);
        }

        #endregion

        #region Browser query support

        /// <summary>
        ///     Runs a query that preserves ordering and setup results page.
        /// </summary>
        /// <param name="inPartsList">The list of parts to use as the next shapestore</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunOrderedQuery(ArrayList inPartsList, object inQueryClientData)
        {
            // All the query methods share runningLock, so one query cannot swap currentShapeStore
            // or currentLayout while another is using them. Render and ResetAndRegisterLayout do
            // not take this lock.
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                // Reset the part that is highlighted - will need to do this everywhere else we switch shapestore too
                if (currentShapeStore.PartsList.Count > 0)
                {
                    highlightedPart = (Part)currentShapeStore.PartsList[0];
                    selectedPartsList.Add(highlightedPart);
                }

                // Keep the parts in the order given
                orderedPartsList = (ArrayList)inPartsList.Clone();
                var result = new OrderedQueryResult(orderedPartsList);

                // Doing layout management and display here duplicates a lot of code, but the PageManager needs the pageresult object to be passed back
                currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                // Set the current layout in motion
                displayManager.SetLayout(currentLayout, numSheetsToDisplay);

                // Register the page
                var newPage = new BrowserPage(
                    currentShapeStore,
                    result,
                    currentLayout,
                    inQueryClientData);
                // This method registers the page at once instead of waiting for Render, so it has
                // to be called on the UI thread.
                RegisterPage(newPage);
            }
        }

        /// <summary>
        ///     Runs a query that initially sets the layout up.
        /// </summary>
        /// <param name="inLayout">The layout whose PartsList is the list of parts to load</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void LoadPageForLayout(Layout inLayout, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inLayout.OrderedPartsList);

                // Reset the part that is highlighted - will need to do this everywhere else we switch shapestore too
                if (currentShapeStore.PartsList.Count > 0)
                {
                    highlightedPart = (Part)currentShapeStore.PartsList[0];
                    selectedPartsList.Add(highlightedPart);
                }

                // Keep the parts in the order of the layout
                orderedPartsList = (ArrayList)inLayout.OrderedPartsList.Clone();

                // Doing layout management and display here duplicates a lot of code, but the PageManager needs the pageresult object to be passed back
                currentLayout = inLayout as GridLayout;

                // Set the current layout in motion
                displayManager.SetLayout(currentLayout, numSheetsToDisplay);

                // Register the page
                var newPage = new BrowserPage(
                    currentShapeStore,
                    null,
                    currentLayout,
                    inQueryClientData);
                RegisterPage(newPage);
            }
        }

        /// <summary>
        ///     Runs a query that gives back a clustered layout.  Other queries only differ in the type of "Query" object that is
        ///     built
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunClusterQuery(ArrayList inPartsList, SimilarityConfiguration inConfig, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                // With a null config the new shapestore is still built and the old meshes are
                // dropped, but no page is queued.
                if (inConfig != null)
                    if (currentShapeStore != null)
                    {
                        // Now run the configured query
                        var inKMQ = new KMeansClusterQuery(
                            inConfig,
                            currentShapeStore.PartsList.Count,
                            numPartsPerAxis * numPartsPerAxis * numPartsPerAxis,
                            int.MaxValue,
                            seed);

                        // Get the results and cache the layout for the page
                        var result = currentShapeStore.RunKMeansClusterQuery(inKMQ);
                        currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                        orderedPartsList = currentLayout.OrderedPartsList;

                        // Set up the page - can't push to pageList until we actually change the layout
                        var newPage = new BrowserPage(
                            currentShapeStore,
                            result,
                            currentLayout,
                            inQueryClientData);

                        // Cache so layout can be registered and displayed in the next Render call
                        pageToBeRegistered = newPage;
                        resetAndRegsiterLayoutRequired = true;
                    }
            }
        }

        /// <summary>
        ///     Runs a query that gives back a clustered layout.  Other queries only differ in the type of "Query" object that is
        ///     built
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="service">The service client object</param>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunClusterQuery(ObnoLioServiceClientWithRetry service, SimilarityConfiguration inConfig,
            object inQueryClientData)
        {
            lock (runningLock)
            {
                if (inConfig != null)
                {
                    // Now run the configured query
                    var inKMQ = new KMeansClusterQuery(
                        inConfig,
                        int.MaxValue,
                        numPartsPerAxis * numPartsPerAxis * numPartsPerAxis,
                        3,
                        seed);

                    // Get the results and cache the layout for the page
                    var result = service.RunKMeansClusterQuery(inKMQ);
                    currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                    orderedPartsList = currentLayout.OrderedPartsList;

                    // The remote result provides the parts, so the local shapestore is built from
                    // the laid-out order after the call returns, not before it.
                    SetupNewShapeStore(orderedPartsList);
                    var newPage = new BrowserPage(
                        currentShapeStore,
                        result,
                        currentLayout,
                        inQueryClientData);

                    // Cache so layout can be registered and displayed in the next Render call
                    pageToBeRegistered = newPage;
                    resetAndRegsiterLayoutRequired = true;
                }
            }
        }

        /// <summary>
        ///     Runs a query that returns all the parts in the dataset.  Joy!
        /// </summary>
        /// <param name="service">The service client object</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunGetAllPartsQuery(ObnoLioServiceClientWithRetry service, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Get the results and cache the layout for the page
                var parts = service.GetAllIndexedParts();
                var result = new OrderedQueryResult(parts);

                currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                orderedPartsList = currentLayout.OrderedPartsList;

                SetupNewShapeStore(orderedPartsList);
                var newPage = new BrowserPage(
                    currentShapeStore,
                    result,
                    currentLayout,
                    inQueryClientData);

                // Cache so layout can be registered and displayed in the next Render call
                pageToBeRegistered = newPage;
                resetAndRegsiterLayoutRequired = true;
            }
        }

        /// <summary>
        ///     Runs a query that gives back a similarity grid layout.  Other queries only differ in the type of "Query" object
        ///     that is built
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunSimilarityQuery(ArrayList inPartsList, SimilarityConfiguration inConfig, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (inConfig != null)
                    if (currentShapeStore != null)
                    {
                        // Now run the angular distance query
                        var inSQ = new SimilarityQuery(
                            inConfig);

                        var result = currentShapeStore.RunSimilarityQuery(inSQ);
                        currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                        orderedPartsList = currentLayout.OrderedPartsList;

                        // Set up the page - can't push to pageList until we actually change the layout
                        var newPage = new BrowserPage(
                            currentShapeStore,
                            result,
                            currentLayout,
                            inQueryClientData);

                        // Cache so layout can be registered and displayed in the next Render call
                        pageToBeRegistered = newPage;
                        resetAndRegsiterLayoutRequired = true;
                    }
            }
        }

        /// <summary>
        ///     Runs a query that returns simiarlity grids for parts that are near duplicates of each other.  Uses a client-server
        ///     approach so
        ///     makes several queries to avoid msgs exceeding 65k max default configuration size in WCF
        /// </summary>
        /// <param name="service">The service client object</param>
        /// <param name="inConfig">The similarity configuration generated according to the UI.</param>
        /// <param name="inSimilarityProportion">A value indicating how similar duplicates must be before being returned as the big</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public DuplicateFinderQueryResult RunDuplicateFinderQuery(ObnoLioServiceClientWithRetry service,
            SimilarityConfiguration inConfig, double inSimilarityProportion, object inQueryClientData)
        {
            var overallResult = new DuplicateFinderQueryResult(new ArrayList(), new ArrayList());
            lock (runningLock)
            {
                // The old meshes are dropped before the remote calls, but the old shapestore stays
                // current until SetupNewShapeStore runs after the loop.
                if (currentShapeStore != null) currentShapeStore.DropMeshes();

                // Run query 300 at a time to avoid 65K msg size
                var firstInQueryPartIndex = 0;
                // Requests 300 parts at a time to keep each WCF reply small. For example, with 700
                // parts the requests start at 0, 300 and 600.
                var maxNumInQueryParts = 300;
                while (true)
                {
                    var inDQ = new PartialDuplicateFinderQuery(
                        inConfig,
                        inSimilarityProportion,
                        firstInQueryPartIndex,
                        maxNumInQueryParts);

                    // Run query and add in result
                    var curResult = service.RunPartialDuplicateFinderQuery(inDQ);
                    firstInQueryPartIndex += maxNumInQueryParts;
                    overallResult.DuplicateClustersList.AddRange(curResult.DuplicateClustersList);
                    overallResult.DuplicatePartsList.AddRange(curResult.DuplicatePartsList);

                    // If paritial result is smaller than requested we've queried all the parts
                    if (curResult.DuplicateClustersList.Count != maxNumInQueryParts)
                        break;
                }

                // Doing layout management and display here duplicates a lot of code, but the PageManager needs the pageresult object to be passed back
                currentLayout = layoutManager.CreateGridLayout(overallResult, numPartsPerAxis);

                orderedPartsList = currentLayout.OrderedPartsList;

                SetupNewShapeStore(orderedPartsList);
                // Set up the page to be registered
                var newPage = new BrowserPage(
                    currentShapeStore,
                    overallResult,
                    currentLayout,
                    inQueryClientData);

                pageToBeRegistered = newPage;
                resetAndRegsiterLayoutRequired = true;
            }

            return overallResult;
        }

        /// <summary>
        ///     Runs a query that returns simiarlity grids for parts that are near duplicates of each other.  Single pass query.
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The similarity configuration generated according to the UI.</param>
        /// <param name="inSimilarityProportion">A value indicating how similar duplicates must be before being returned as the big</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public DuplicateFinderQueryResult RunDuplicateFinderQuery(ArrayList inPartsList,
            SimilarityConfiguration inConfig, double inSimilarityProportion, object inQueryClientData)
        {
            var overallResult = new DuplicateFinderQueryResult(new ArrayList(), new ArrayList());

            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (currentShapeStore != null)
                {
                    // The meshes are dropped right after the shapestore is built, before the query
                    // runs. The duplicate query therefore runs on the store without those meshes.
                    currentShapeStore.DropMeshes();

                    // Now run the angular distance query
                    var inDQ = new DuplicateFinderQuery(
                        inConfig,
                        inSimilarityProportion);

                    overallResult = currentShapeStore.RunDuplicateFinderQuery(inDQ);

                    // Doing layout management and display here duplicates a lot of code, but the PageManager needs the pageresult object to be passed back
                    currentLayout = layoutManager.CreateGridLayout(overallResult, numPartsPerAxis);

                    orderedPartsList = currentLayout.OrderedPartsList;

                    var newPage = new BrowserPage(
                        currentShapeStore,
                        overallResult,
                        currentLayout,
                        inQueryClientData);

                    pageToBeRegistered = newPage;
                    resetAndRegsiterLayoutRequired = true;
                }
            }

            return overallResult;
        }

        /// <summary>
        ///     Runs a query that returns clusters of similarity grids that are near similar parts that can be more than similarity
        ///     for duplicates.
        ///     Set similarity very high to make this behave like a duplicate finder.
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The similarity configuration generated according to the UI.</param>
        /// <param name="inSimilarityProportion">.</param>
        /// <returns>The duplicates found by the query</returns>
        public DuplicateFinderQueryResult RunDuplicateFinderQuery(ArrayList inPartsList,
            SimilarityConfiguration inConfig, double inSimilarityProportion)
        {
            // Unlike the other overloads, this one only computes the result. It does not change
            // the layout or the page history, though it still replaces the shapestore and the
            // selection.
            var overallResult = new DuplicateFinderQueryResult(new ArrayList(), new ArrayList());

            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (currentShapeStore != null)
                {
                    currentShapeStore.DropMeshes();

                    // Now run the angular distance query
                    var inDQ = new DuplicateFinderQuery(
                        inConfig,
                        inSimilarityProportion);

                    overallResult = currentShapeStore.RunDuplicateFinderQuery(inDQ);
                }
            }

            return overallResult;
        }

        /// <summary>
        ///     Runs a query goes through the entire dataset partitioning off a relatively small set of candidate parts
        ///     similar to the query part, then do clustering on these parts and layout as two sets of similar parts:
        ///     1. Wide set - the good candidates found by the candidate finder query
        ///     2. The similar set - the best clusters (greedy selection of similar similarity grids)
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunSimilarityAndClusteredQuery(ArrayList inPartsList, SimilarityConfiguration inConfig,
            object inQueryClientData)
        {
            lock (runningLock)
            {
                // An empty list returns before SetupNewShapeStore, so the previous shapestore and
                // selection are left in place.
                if (inPartsList.Count == 0) return;

                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (inConfig != null)
                    if (currentShapeStore != null)
                    {
                        // The sizes are multiples of one sheet. For example, with 4 parts per axis
                        // one sheet is 16, giving 32, 160, 16, 320 and 16.
                        var numPartsInGrid = numPartsPerAxis * numPartsPerAxis;

                        // Now run the similarity and clustered query
                        var inQuery = new SimilarityAndClusteredQuery(
                            inConfig,
                            2 * numPartsInGrid,
                            10 * numPartsInGrid,
                            numPartsInGrid,
                            20 * numPartsInGrid,
                            numPartsInGrid,
                            seed);

                        var result = currentShapeStore.RunSimilarityAndClusteredQuery(inQuery);
                        currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);
                        orderedPartsList = currentLayout.OrderedPartsList;

                        // Set up the page - can't push to pageList until we actually change the layout
                        var newPage = new BrowserPage(
                            currentShapeStore,
                            result,
                            currentLayout,
                            inQueryClientData);

                        // Cache so layout can be registered and displayed in the next Render call
                        pageToBeRegistered = newPage;
                        resetAndRegsiterLayoutRequired = true;
                    }
            }
        }

        /// <summary>
        ///     Runs a query goes through the entire dataset partitioning off a relatively small set of candidate parts
        ///     similar to the query part, then do clustering on these parts and layout as two sets of similar parts:
        ///     1. Wide set - the good candidates found by the candidate finder query
        ///     2. The similar set - the best clusters (greedy selection of similar similarity grids)
        /// </summary>
        /// <param name="service">The service client object</param>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunSimilarityAndClusteredQuery(ObnoLioServiceClientWithRetry service,
            SimilarityConfiguration inConfig, object inQueryClientData)
        {
            lock (runningLock)
            {
                if (inConfig != null)
                {
                    var numPartsInGrid = numPartsPerAxis * numPartsPerAxis;

                    // Now run the similarity and clustered query
                    var inQuery = new SimilarityAndClusteredQuery(
                        inConfig,
                        2 * numPartsInGrid,
                        10 * numPartsInGrid,
                        numPartsInGrid,
                        5 * numPartsInGrid,
                        numPartsInGrid,
                        seed);

                    var result = service.RunSimilarityAndClusterQuery(inQuery);
                    currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);
                    orderedPartsList = currentLayout.OrderedPartsList;

                    SetupNewShapeStore(orderedPartsList);

                    // Set up the page - can't push to pageList until we actually change the layout
                    var newPage = new BrowserPage(
                        currentShapeStore,
                        result,
                        currentLayout,
                        inQueryClientData);

                    // Cache so layout can be registered and displayed in the next Render call
                    pageToBeRegistered = newPage;
                    resetAndRegsiterLayoutRequired = true;
                }
            }
        }

        /// <summary>
        ///     Runs a query goes through the entire dataset partitioning off a relatively small set of candidate parts
        ///     similar to the query part, then do clustering on these parts and layout as two sets of similar parts:
        ///     1. Wide set - the good candidates found by the candidate finder query
        ///     2. The similar set - the best clusters (greedy selection of similar similarity grids)
        ///     However, this version returns the n nearest candidate parts instead of the dataset
        ///     sorted according to their position in the dataset to facilitate debugging.
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunSimilarityAndClusteredQueryReturningNNearestParts(ArrayList inPartsList,
            SimilarityConfiguration inConfig, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (inConfig != null)
                    if (currentShapeStore != null)
                    {
                        var numPartsInGrid = numPartsPerAxis * numPartsPerAxis;

                        // Now run the similarity and clustered query
                        var inQuery = new SimilarityAndClusteredQuery(
                            inConfig,
                            2 * numPartsInGrid,
                            10 * numPartsInGrid,
                            numPartsInGrid,
                            Math.Max(0, currentShapeStore.PartsList.Count - 12 * numPartsInGrid),
                            numPartsInGrid,
                            seed);

                        var result = currentShapeStore.RunSimilarityAndClusteredQuery(inQuery);
                        currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);
                        orderedPartsList = currentLayout.OrderedPartsList;

                        // Set up the page - can't push to pageList until we actually change the layout
                        var newPage = new BrowserPage(
                            currentShapeStore,
                            result,
                            currentLayout,
                            inQueryClientData);

                        // Cache so layout can be registered and displayed in the next Render call
                        pageToBeRegistered = newPage;
                        resetAndRegsiterLayoutRequired = true;
                    }
            }
        }

        /// <summary>
        ///     Runs a query that gives back a clustered layout.  Other queries only differ in the type of "Query" object that is
        ///     built
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="inConfig">The similarity configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunStreamedQuery(ArrayList inPartsList, SimilarityConfiguration inConfig, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (inConfig != null)
                    if (currentShapeStore != null)
                    {
                        var numPartsInGrid = numPartsPerAxis * numPartsPerAxis;

                        // Now run the streamed query
                        var inSQ = new StreamedQuery(
                            inConfig,
                            15 * numPartsInGrid,
                            numPartsInGrid,
                            seed);

                        var result = currentShapeStore.RunStreamedQuery(inSQ);
                        currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                        orderedPartsList = currentLayout.OrderedPartsList;

                        // Set up the page - can't push to pageList until we actually change the layout
                        var newPage = new BrowserPage(
                            currentShapeStore,
                            result,
                            currentLayout,
                            inQueryClientData);

                        // Cache so layout can be registered and displayed in the next Render call
                        pageToBeRegistered = newPage;
                        resetAndRegsiterLayoutRequired = true;
                    }
            }
        }

        /// <summary>
        ///     Runs a a query that orders parts in the dataset according to the values of combinations of their shape descriptor
        ///     attributes
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inConfig">The attribute configuration generated according to the UI</param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunSortingQuery(ArrayList inPartsList, AttributeConfiguration inConfig, object inQueryClientData)
        {
            lock (runningLock)
            {
                // Create shapestore containing all parts, using standardised orientation
                SetupNewShapeStore(inPartsList);

                if (inConfig != null)
                    if (currentShapeStore != null)
                    {
                        // Now run the sorting query
                        var inSQ = new SortingQuery(inConfig);

                        var result = currentShapeStore.RunSortingQuery(inSQ);
                        currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                        orderedPartsList = currentLayout.OrderedPartsList;

                        // Set up the page - can't push to pageList until we actually change the layout
                        var newPage = new BrowserPage(
                            currentShapeStore,
                            result,
                            currentLayout,
                            inQueryClientData);

                        // Cache so layout can be registered and displayed in the next Render call
                        pageToBeRegistered = newPage;
                        resetAndRegsiterLayoutRequired = true;
                    }
            }
        }

        /// <summary>
        ///     Runs a query that does a random ordering of the dataset
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunRandomQuery(ArrayList inPartsList, object inQueryClientData)
        {
            lock (runningLock)
            {
                SetupNewShapeStore(inPartsList);

                if (currentShapeStore != null)
                {
                    // Execute random query 
                    var inRQ = new RandomQuery(seed);

                    var result = currentShapeStore.RunRandomQuery(inRQ);
                    currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                    orderedPartsList = currentLayout.OrderedPartsList;

                    // Set up the page - can't push to pageList until we actually change the layout
                    var newPage = new BrowserPage(
                        currentShapeStore,
                        result,
                        currentLayout,
                        inQueryClientData);

                    // Cache so layout can be registered and displayed in the next Render call
                    pageToBeRegistered = newPage;
                    resetAndRegsiterLayoutRequired = true;
                }
            }
        }

        /// <summary>
        ///     Runs a query that filters out a range of sizes
        ///     Sets up the results page in pageList
        /// </summary>
        /// <param name="inPartsList"></param>
        /// <param name="inQueryClientData">(Optional) The query client data to store in the results page that is created</param>
        public void RunFilterQuery(ArrayList inPartsList, SizeRange range, object inQueryClientData)
        {
            lock (runningLock)
            {
                SetupNewShapeStore(inPartsList);

                if (currentShapeStore != null)
                {
                    // Execute size filter query 
                    var result = currentShapeStore.RunSizeFilter(range);
                    currentLayout = layoutManager.CreateGridLayout(result, numPartsPerAxis);

                    orderedPartsList = currentLayout.OrderedPartsList;

                    // Set up the page - can't push to pageList until we actually change the layout
                    var newPage = new BrowserPage(
                        currentShapeStore,
                        result,
                        currentLayout,
                        inQueryClientData);

                    // Cache so layout can be registered and displayed in the next Render call
                    pageToBeRegistered = newPage;
                    resetAndRegsiterLayoutRequired = true;
                }
            }
        }

        #endregion

        #endregion

        #region Private behaviour

        #region Display methods
        /// <summary>
        ///     Reset the layout and display - the layout has already been set in the page manager - redundant?
        /// </summary>
        public void ResetLayout()
        {
            if (currentLayout != null) displayManager.SetLayout(currentLayout, numSheetsToDisplay);
        }

        /// <summary>
        ///     Sets out the current layout and register it with the page manager.  Can not call RegisterPage from background
        ///     threads
        ///     that handle query completion since Hoops crashes.
        /// </summary>
        public void ResetAndRegisterLayout()
        {
            // This must run on the thread that drives Render. currentLayout was already set by the
            // query, so SetLayout comes before RegisterPage, which makes the page current and cuts
            // the forward history.
            displayManager.SetLayout(currentLayout, numSheetsToDisplay);
            RegisterPage(pageToBeRegistered);
            // The flag is cleared only after the page is registered. A query that finishes between
            // these two lines has its page overwritten in pageToBeRegistered, with nothing to show
            // the earlier page was skipped.
            resetAndRegsiterLayoutRequired = false;
        }
        #endregion

        #region Update selection lists

        /// <summary>
        ///     Add a selected part to the list if it is in the dataset and not already present in the list
        /// </summary>
        /// <param name="selectedPart">The part to add - ignored if not present in the dataset</param>
        public void AddSelectedPart(Part selectedPart)
        {
            // Ignore parts that are in the selection set already
            if (selectedPartsList.Contains(selectedPart))
                return;
            // Add in the indicated selection (before the first query there is no dataset)
            if (orderedPartsList != null && orderedPartsList.Contains(selectedPart)) selectedPartsList.Add(selectedPart);
        }

        /// <summary>
        ///     Add a list of selected parts and update the selected parts list.  Ignores any existing selected parts.
        /// </summary>
        /// <param name="selectedParts">List of parts to add</param>
        public void AddSelectedParts(ArrayList selectedParts)
        {
            foreach (Part selPart in selectedParts) AddSelectedPart(selPart);

            if (displayManager != null) displayManager.SetPartColours();
        }

        /// <summary>
        ///     Whether the specified part has been selected to be transparent or not
        /// </summary>
        /// <param name="inPart">The Part to check for selection.</param>
        public bool IsPartSelected(Part inPart)
        {
            return selectedPartsList.Contains(inPart);
        }

        /// <summary>
        ///     Remove all selected parts from the list
        /// </summary>
        public void ClearSelectedParts()
        {
            selectedPartsList.Clear();
            if (displayManager != null) displayManager.SetPartColours();
        }

        #endregion

        #region Event handling

        public void Render()
        {
            // Registers a layout set up by a finished query - done here so that it
            // also works when no mouse or key events are received i.e. main thread busy
            if (resetAndRegsiterLayoutRequired) ResetAndRegisterLayout();

            if (displayManager == null) return;
            displayManager.Render();
        }

        public void MouseWheel(MouseEventArgs moveEvent)
        {
            if (displayManager == null)
                return;

            // Scrolling the wheel forward moves the highlight forward in the stack, and scrolling
            // back moves it back. A delta of zero does nothing. The wheel changes only the
            // highlight and never the selection.
            if (moveEvent.Delta > 0)
            {
                displayManager.HighlightForward();
                return;
            }

            if (moveEvent.Delta < 0)
            {
                displayManager.HighlightBackward();
                return;
            }
        }

        public void MouseDown(MouseEventArgs mouseEvent, Control control, int searchCriteria)
        {
            if (displayManager == null) return;

            // A right click on a part selects it, highlights it and moves to its sheet. Ctrl keeps
            // the earlier selection. A click that hits no part is ignored.
            if (mouseEvent.Button == MouseButtons.Right)
            {
                var foundRayHit = displayManager.FindHighlightPart(mouseEvent, control);
                if (foundRayHit != null)
                {
                    if (!isControlDown) ClearSelectedParts();

                    AddSelectedPart(foundRayHit);
                    HighlightedPart = foundRayHit;
                    MoveToHighlightedPartSheet();
                    return;
                }
            }
            else
            {
                if (mouseEvent.Button == MouseButtons.Left)
                {
                    var foundRayHit = displayManager.FindHighlightPart(mouseEvent, control);
                    if (foundRayHit != null)
                    {
                        if (!isControlDown)
                        {
                            ClearSelectedParts();
                            AddSelectedPart(foundRayHit);
                            HighlightedPart = foundRayHit;
                        }
                        else
                        {
                            // A Ctrl-click on the highlighted part deselects it and moves the
                            // highlight to the part selected last. If nothing else is selected,
                            // the highlight stays on the deselected part.
                            if (foundRayHit == HighlightedPart)
                            {
                                if (selectedPartsList.Count > 0)
                                {
                                    selectedPartsList.Remove(foundRayHit);
                                    if (selectedPartsList.Count > 0)
                                        HighlightedPart =
                                            selectedPartsList[selectedPartsList.Count - 1] as Part;
                                }
                            }
                            else
                            {
                                // A Ctrl-click on any other part adds it to the selection and
                                // makes it the highlight.
                                AddSelectedPart(foundRayHit);
                                HighlightedPart = foundRayHit;
                            }
                        }

                        MoveToHighlightedPartSheet();
                        displayManager.SetPartColours();
                        displayManager.Render();
                    }
                }
            }
        }


        public void MoveHighlightedPartUp()
        {
            if (orderedPartsList == null)
                return;
            if (orderedPartsList.Count == 0)
                return;
            // If the highlighted part is not in the list, IndexOf gives -1, which is raised to 0,
            // so the move lands on the first part.
            var currentPartIndex = orderedPartsList.IndexOf(highlightedPart);
            if (currentPartIndex > 0)
                --currentPartIndex;
            if (currentPartIndex < 0)
                currentPartIndex = 0;
            var partToHighlight = (Part)orderedPartsList[currentPartIndex];
            if (partToHighlight != null)
            {
                // Unlike ClearSelectedParts, this clears the list without recolouring the parts.
                if (!isControlDown) selectedPartsList.Clear();
                AddSelectedPart(partToHighlight);
                HighlightedPart = partToHighlight;
                MoveToHighlightedPartSheet();
            }
        }

        public void MoveHighlightedPartDown()
        {
            if (orderedPartsList == null)
                return;
            if (orderedPartsList.Count == 0)
                return;
            // At the last part the index is not moved, so the highlight stays on it. A highlighted
            // part that is missing from the list gives -1, which becomes 0, the first part.
            var currentPartIndex = orderedPartsList.IndexOf(highlightedPart);
            if (currentPartIndex < orderedPartsList.Count - 1)
                ++currentPartIndex;
            var partToHighlight = (Part)orderedPartsList[currentPartIndex];
            if (partToHighlight != null)
            {
                if (!isControlDown) selectedPartsList.Clear();
                AddSelectedPart(partToHighlight);
                HighlightedPart = partToHighlight;
                MoveToHighlightedPartSheet();
            }
        }

        public void MouseUp(MouseEventArgs mouseEvent, Control control)
        {
        }

        public void ToggleCloseup()
        {
            if (displayManager == null)
                return;
            displayManager.ToggleCloseup();
        }

        public void BringHighlightedSheetToFront()
        {
            if (displayManager == null)
                return;
            displayManager.MoveToHighlightedPartSheet();
        }

        public void KeyDown(KeyEventArgs keyEvent)
        {
            if (displayManager == null) return;

            switch (keyEvent.KeyCode)
            {
                case Keys.ControlKey:
                    // Ctrl is tracked from these key events only. If the key is released while
                    // another window has focus, the flag stays set.
                    isControlDown = true;
                    break;
                case Keys.W:
                    HighlightUp();
                    break;
                case Keys.X:
                    HighlightDown();
                    break;
                case Keys.A:
                    HighlightLeft();
                    break;
                case Keys.D:
                    HighlightRight();
                    break;
                case Keys.E:
                    HighlightForward();
                    break;
                case Keys.Z:
                    HighlightBackward();
                    break;
                case Keys.C:
                    displayManager.ToggleRotationAxis();
                    break;
            }
        }

        public void KeyUp(KeyEventArgs keyEvent)
        {
            var key = keyEvent.KeyCode;
            switch (key)
            {
                case Keys.ControlKey:
                    isControlDown = false;
                    break;
            }
        }

        #endregion

        #endregion

        #endregion

        #region Fields

        //List owned by algorithmic objects
        protected ArrayList orderedPartsList;

        // Selected parts that will be highlighted
        protected ArrayList selectedPartsList = new ArrayList();

        // Highlighted part that has a small blocker
        protected Part highlightedPart;

        // Page history list that allows the breadcrumbs
        private ArrayList pageList;

        // Renders the current layout in the hosting controls
        private DisplayManagerHoopsGridLayout displayManager;

        // The indexed list of shape results for the current query - rebuilt after every query
        private ShapeStore currentShapeStore;

        // The client data needed to know what type of query has been run - will be added to on the BrowserPage objects
        private object currentPageQueryClientData;

        // Current layout is either inherited or it's reset when the query is built - used to query the pagemanager once all the incremental queries are done.
        private LayoutManager layoutManager;
        private GridLayout currentLayout;

        // Can be replaced by any other signature type using instances of the builder pattern subclasses
        private Signature currentSignaturePrototype;

        // This is the control passed in from the Windows Forms Usercontrol - needed to check mouse positions and run the main hoops rendering loop
        private Control currentDisplayControl;

        // This is the control that can be used to show the query part and search results.
        private Control currentSearchDisplayControl;

        // Set when a query is done - background threads can not call the page manager directly since it will crash hoops
        private BrowserPage pageToBeRegistered;

        // A flag to indicate to main ui thread that it needs to reset layout after a query completes
        private bool resetAndRegsiterLayoutRequired;

        // Seed passed to the queries that use random numbers
        private int seed;


        /// <summary>
        /// Every new shapestore in this class uses rank normalisation.
        /// </summary>
        private NormalisationType normalisationType = NormalisationType.Rank;

        // Current position in the list of pages - can move forwards and backwards to show the layouts for different queries
        private int currentPageIndex = -1;

        private bool isFirstClick = true;


        private Rectangle doubleClickRectangle = new Rectangle();
        private DateTime timeOfClick = new DateTime();
        private DateTime timeOfSecondClick = new DateTime();


        private object runningLock = new object();

        // Per axis means to square it and cube it depending on the layout
        private int numPartsPerAxis;
        // Number of sheets to display
        private int numSheetsToDisplay;

        // A flag to indicate that control is held down for command oeprations
        private bool isControlDown;

        #region Disposable pattern implementation

        public void Dispose()
        {
            // Only the display manager is disposed. Shapestores held by cached pages are left as
            // they are.
            displayManager.Dispose();
        }

        #endregion

        #endregion
    }

    #endregion
}
