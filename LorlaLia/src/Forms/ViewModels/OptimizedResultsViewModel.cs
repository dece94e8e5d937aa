/*
 * Presents optimizer output as a pageable list of unique sheet layouts and draws the selected one
 * onto a Canvas supplied from outside through canLayout. LoadOptimizedResultSheets flattens the
 * controller's per-material layouts into OptimizedResults and picks the first one, and every
 * change of SelectedOptimizedResults or ViewOrientation goes through RefreshSelectedOptimizedView.
 * That method resizes and redraws the canvas, records the view size, re-evaluates command
 * availability, raises change notifications for every derived readout, publishes a stats update
 * and finally rescales to fit. When the job turns IsOptimizationDirty, the controller's results
 * and totals and the local list are cleared and the view is redrawn empty. Toolbar commands either
 * change local view state (paging, zoom, orientation, image export) or publish aggregator events
 * for other handlers to print, re-optimize or add pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;

using LorlaLia.EventAgregator;
using Optimize;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLiaSettings;

using System.Collections.ObjectModel;
using System.Windows.Controls;
using LorlaLia.Classes;
using System.Windows;
using LorlaLia.Rendering;
using LorlaLiaCommon.Measurements;
using LorlaLiaCommon.ExceptionHandling;
using System.Printing;

namespace LorlaLia.Forms.ViewModels
{
    /// <summary>
    /// View model bound by the results view; canLayout must be assigned before anything triggers
    /// RefreshSelectedOptimizedView, because that method dereferences it without a null check.
    /// </summary>
    public class OptimizedResultsViewModel: ViewModelBase
    {
        /// <summary>
        /// Pairs a display name with one optimized sheet layout
        /// </summary>
        public class OptimizerResults
        {
            /// <summary>
            /// Stores the label built in LoadOptimizedResultSheets together with the layout it
            /// names; the list is paged by reference identity of these wrappers.
            /// </summary>
            public OptimizerResults(string name, OptimizedSheet optimizedsheetresults)
            {
                this.Name = name;
                this.OptimizedSheetResults = optimizedsheetresults;
            }
            public string Name { get; set; }
            public OptimizedSheet OptimizedSheetResults { get; set; }
        }

        /// <summary>
        /// Job being optimized: supplies the used sheet materials, the pieces and the dirty flag,
        /// and receives the selected layout as CurrentLayout.
        /// </summary>
        private readonly IJob optimizerInputData;
        /// <summary>
        /// Holds per-material results keyed by material UID, plus the run-wide totals read by the
        /// totals readout.
        /// </summary>
        private readonly IOptimizeController optimizeController;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Replaced with a new renderer on every redraw, so it only ever refers to the most recent
        /// drawing.
        /// </summary>
        private WpfElementRenderer wpfElementRenderer;

        #region Delegate Commands

        #region ReOptimize
        public DelegateCommand<object> ReOptimizeCommand { get; private set; }
        /// <summary>
        /// Execute ReOptimize Code
        /// Published event that the Main controller will listen for to re-run optimize
        /// </summary>
        private void ExecuteCodeReOptimize(object ignored)
        {
            /// Raise Event so that main process can start optimizer. Change to Busy View
            this.eventAggregator.GetEvent<OptimizerReRunEvent>().Publish(false);
        }
        #endregion

        #region AddInputPieces
        public DelegateCommand<object> AddInputPiecesCommand { get; private set; }
        /// <summary>
        /// Execute AddInputPieces Code
        /// </summary>
        private void ExecuteAddInputPieces(object ignored)
        {
            /// Set Input Tab
            this.eventAggregator.GetEvent<MainViewTabSetEvent>().Publish(1);
            // Published after the tab switch so the add request is handled once the input tab has
            // been selected.
            this.eventAggregator.GetEvent<InputPieceAddEvent>().Publish(null);
        }

        #endregion

        #region OptimizedSheetBatchPrintLabelsCommand
        public DelegateCommand<object> OptimizedSheetBatchPrintLabelsCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetBatchPrintLabels Code
        /// </summary>
        private void ExecuteCodeOptimizedSheetBatchPrintLabels(object ignored)
        {
            this.eventAggregator.GetEvent<PrintBatchLabelEvent>().Publish(null);
        }
        private bool ExecuteCanOptimizedSheetBatchPrintLabels(object ignored)
        {
            // All four print commands share this flag, so the IsOptimizeResultsEnabled setter must
            // re-query each of them when it changes.
            return this.IsOptimizeResultsEnabled;
        }
        #endregion

        #region OptimizedSheetBatchPrintReportCommand
        public DelegateCommand<object> OptimizedSheetBatchPrintReportCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetBatchPrintReport Code
        /// </summary>
        private void ExecuteCodeOptimizedSheetBatchPrintReport(object ignored)
        {
            this.eventAggregator.GetEvent<PrintBatchReportEvent>().Publish(null);
        }
        private bool ExecuteCanOptimizedSheetBatchPrintReport(object ignored)
        {
            return this.IsOptimizeResultsEnabled;
        }
        #endregion

        #region OptimizedSheetFirstCommand
        public DelegateCommand<object> OptimizedSheetFirstCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetFirstCommand Code
        /// Displays the First Layout if we are on another layout (Not the first)
        /// </summary>
        private void ExecuteCodeOptimizedSheetFirst(object ignored)
        {
            // Guarded by the count so an empty list leaves the current selection as it is; setting
            // the selection triggers a redraw through the property setter.
            if (OptimizedResults.Count > 0) SelectedOptimizedResults = OptimizedResults.First();
        
        }
        private bool ExecuteCanOptimizedSheetFirst(object ignored)
        {
            // Disabled with no selection, with zero or one layouts, or when the first layout is
            // already shown; Previous uses the same rule.
            if (SelectedOptimizedResults == null) return false;
            if(OptimizedResults.Count <= 1) return false;
            if (OptimizedResults.First() == SelectedOptimizedResults) return false;

            return true;
        }
        #endregion

        #region OptimizedSheetLastCommand
        public DelegateCommand<object> OptimizedSheetLastCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetLast Code
        /// Displays the Last Layout if not already displaying the Last one
        /// </summary>
        private void ExecuteCodeOptimizedSheetLast(object ignored)
        {
            // Same empty-list guard as First; the setter redraws only when the chosen layout
            // differs from the current one.
            if( OptimizedResults.Count > 0) SelectedOptimizedResults = OptimizedResults.Last();
        }
        private bool ExecuteCanOptimizedSheetLast(object ignored)
        {
            if (SelectedOptimizedResults == null) return false;
            if(OptimizedResults.Count <= 1) return false;
            if (OptimizedResults.Last() == SelectedOptimizedResults) return false;

            return true;
        }
        #endregion

        #region OptimizedSheetNextCommand
        public DelegateCommand<object> OptimizedSheetNextCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetNext Code
        /// Displays the Next Layout
        /// </summary>
        private void ExecuteCodeOptimizedSheetNext(object ignored)
        {
           // Depends on ExecuteCanOptimizedSheetNext having ruled out the last layout and a null
           // selection, which keeps idx + 1 inside the list; for example with 3 layouts and the
           // second selected, idx is 1 and layout index 2 is shown.
           int idx = OptimizedResults.IndexOf(SelectedOptimizedResults);
            SelectedOptimizedResults = OptimizedResults[idx + 1];
        }
        private bool ExecuteCanOptimizedSheetNext(object ignored)
        {
            if (SelectedOptimizedResults == null) return false;
            if(OptimizedResults.Count <= 1) return false;
            if (OptimizedResults.Last() == SelectedOptimizedResults) return false;

            return true;
        }
        #endregion

        #region OptimizedSheetPreviousCommand
        public DelegateCommand<object> OptimizedSheetPreviousCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetPrevious Code
        /// Displays the Previous Layout
        /// </summary>
        private void ExecuteCodeOptimizedSheetPrevious(object ignored)
        {
           int idx = OptimizedResults.IndexOf(SelectedOptimizedResults);
           // IndexOf returns -1 for a selection not in the list and 0 for the first item, and both
           // are skipped by the idx > 0 check.
           if(idx > 0) SelectedOptimizedResults = OptimizedResults[idx - 1];
        }
        private bool ExecuteCanOptimizedSheetPrevious(object ignored)
        {
            if (SelectedOptimizedResults == null) return false;
            if(OptimizedResults.Count <= 1) return false;
            if (OptimizedResults.First() == SelectedOptimizedResults) return false;

            return true;
        }
        #endregion

        #region OptimizedSheetSinglePrintLabelsCommand
        public DelegateCommand<object> OptimizedSheetSinglePrintLabelsCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetSinglePrintLabels Code
        /// </summary>
        private void ExecuteCodeOptimizedSheetSinglePrintLabels(object ignored)
        {
            this.eventAggregator.GetEvent<PrintLabelEvent>().Publish(null);
        }
        private bool ExecuteCanOptimizedSheetSinglePrintLabels(object ignored)
        {
            return this.IsOptimizeResultsEnabled;
        }
        #endregion

        #region OptimizedSheetSinglePrintReportCommand
        public DelegateCommand<object> OptimizedSheetSinglePrintReportCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetSinglePrintReport Code
        /// </summary>
        private void ExecuteCodeOptimizedSheetSinglePrintReport(object ignored)
        {
            this.eventAggregator.GetEvent<PrintReportEvent>().Publish(null);
        }
        private bool ExecuteCanOptimizedSheetSinglePrintReport(object ignored)
        {
            return this.IsOptimizeResultsEnabled;
        }
        #endregion

        #region OptimizedSheetViewOrientationHorizontalCommand
        public DelegateCommand<object> OptimizedSheetViewOrientationHorizontalCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewOrientationHorizontal
        /// Renders the view of the panel horizontally to display in landscape format
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewOrientationHorizontal(object ignored)
        {
            // Going through the ViewOrientation setter persists the choice in settings and
            // redraws, but only when the value actually changes.
            this.ViewOrientation = RenderOrientation.Horizontal;
        }
        private bool ExecuteCanOptimizedSheetViewOrientationHorizontal(object ignored)
        {
            return true;
        }

        #endregion

        #region OptimizedSheetViewOrientationToggleCommand
        public DelegateCommand<object> OptimizedSheetViewOrientationToggleCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewOrientationToggle
        /// Sets the horizontal or Vertical formatting depending on current
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewOrientationToggle(object ignored)
        {
            // Only Horizontal and Vertical are swapped; any other stored orientation value is left
            // untouched.
            switch (this.ViewOrientation)
            {
                case RenderOrientation.Horizontal:
                    this.ViewOrientation = RenderOrientation.Vertical;
                    break;
                case RenderOrientation.Vertical:
                    this.ViewOrientation = RenderOrientation.Horizontal;
                    break;
            }
        }
        #endregion

        #region OptimizedSheetViewOrientationVerticalCommand
        public DelegateCommand<object> OptimizedSheetViewOrientationVerticalCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewOrientationVertical
        /// Renders the view of the panel Vertically to display in Portrait format
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewOrientationVertical(object ignored)
        {
            this.ViewOrientation = RenderOrientation.Vertical;
        }
        private bool ExecuteCanOptimizedSheetViewOrientationVertical(object ignored)
        {
            return true;
        }
        #endregion

        #region OptimizedSheeViewSaveAsPictureCommand
        public DelegateCommand<object> OptimizedSheetViewSaveAsBMPCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewSaveAsBMP
        /// 1. Save the rendered optimization drawing out to a specified location
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewSaveAsBMP(object ignored)
        {

            // The name always starts empty, so the dialog's suggested file name always comes from
            // the NewOptimization resource.
            string currentOptimizationFile = "";

            if (currentOptimizationFile.Trim() == "")
            {
                currentOptimizationFile = Properties.Resources.NewOptimization;
            }

            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.Filter = Properties.Resources.LorlaLiaDocuments + "|*" + LorlaLiaSettings.Settings.LorlaLiaExtension + ".PNG";
            dlg.DefaultExt = LorlaLiaSettings.Settings.LorlaLiaExtension + ".PNG";
            dlg.FileName = System.IO.Path.GetFileName(currentOptimizationFile);
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // Display SaveFileDialog by calling ShowDialog method 
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();

            // Cancelling or closing the dialog ends the command without writing anything.
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            try
            {
                // Captures the canvas as currently drawn, so the export shows the selected layout
                // in the current orientation.
                ImageClass.SaveCanvas(this.canLayout, 90, dlg.FileName);
            }
            catch (Exception ex)
            {
                // Export failures are reported to the user with the exception message and are not
                // rethrown, so the command always returns normally.
                MessageBoxResult res = MessageBox.Show(Properties.Resources.ErrorExportingToPNG + Properties.Resources.Separator + ex.Message, Properties.Resources.ErrorExporting, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
         }
        private bool ExecuteCanOptimizedSheetViewSaveAsBMP(object ignored)
        {
            return true;
        }
        #endregion

        #region OptimizedSheetViewScaleToFitCommand
        public DelegateCommand<object> OptimizedSheetViewScaleToFitCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewScaleToFit Code
        /// Scales the image to fit with the current panel container size
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewScaleToFit(object ignored)
        {
            // Uses the smaller of the two ratios so the whole drawing fits both ways, leaving 50
            // units of margin in the container; e.g. a 850 x 650 container and a 1320 x 2540 view
            // give min(600/2540, 800/1320) = min(0.236, 0.606) = 0.236.
            double scale = Math.Min((this.ContainerHeight - 50) / this.ViewHeight , (this.ContainerWidth -50) / this.ViewWidth  );
            this.ViewScale = (float)scale;
                        
        }
        private bool ExecuteCanOptimizedSheetViewScaleToFit(object ignored)
        {
            return true;
        }
        #endregion

        #region OptimizedSheetViewZoomInCommand
        public DelegateCommand<object> OptimizedSheetViewZoomInCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewZoomIn Code
        /// Zooms into the layout by applying a scale ratio to the width and height
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewZoomIn(object ignored)
        {
            // Below 1 the zoom is geometric, so it undoes one ZoomOut step exactly in ratio (0.81
            // becomes 0.9, 0.9 becomes 1.0); at 1 or above it grows linearly by 0.1, e.g. 1.0
            // becomes 1.1.
            if (this.ViewScale < 1f)
            {
                this.ViewScale = this.ViewScale / 0.9f;
            }
            else
            {
                this.ViewScale = (this.ViewScale ) + 0.1f;
            }
        }
        private bool ExecuteCanOptimizedSheetViewZoomIn(object ignored)
        {
            return true;
        }

        #endregion

        #region OptimizedSheetViewZoomOutCommand
        public DelegateCommand<object> OptimizedSheetViewZoomOutCommand { get; private set; }
        /// <summary>
        /// Execute OptimizedSheetViewZoomOut Code
        /// Zooms sheet out
        /// </summary>
        private void ExecuteCodeOptimizedSheetViewZoomOut(object ignored)
        {
            // Mirrors ZoomIn: below 1 it shrinks by a factor of 0.9 (0.9 becomes 0.81), so the
            // scale approaches zero without reaching it.
            if (this.ViewScale < 1f)
            {
                this.ViewScale = this.ViewScale * 0.9f;
            }
            else
            {
                // At 1 or above the step is linear; the rounded difference is checked against
                // zero, and otherwise the scale drops by 0.1, e.g. 1.2 becomes 1.1 and 1.0 becomes
                // 0.9, after which the geometric branch takes over.
                double scale = Math.Round((this.ViewScale - 0.1f),1);

                this.ViewScale = scale <= 0  ?  0.1f : (this.ViewScale = this.ViewScale  - 0.1f);

            }
        }
        private bool ExecuteCanOptimizedSheetViewZoomOut(object ignored)
        {
            return true;
        }

        #endregion

        #endregion

        #region Constructor

        public OptimizedResultsViewModel(IOptimizeController OptimizerResults, IJob InputJobData, IEventAggregator EventAggregator)
        {
            // The injected parameters are named against the field types they fill:
            // OptimizerResults is the controller and InputJobData the job.
            this.optimizerInputData = InputJobData;
            this.optimizeController = OptimizerResults;
            this.eventAggregator = EventAggregator;
 
            // Delegate commands
            InitializeDelegateCommands();

            // Created here and only ever cleared and refilled afterwards, so the view can bind to
            // one collection instance for the model's lifetime.
            this.optimizedResults = new ObservableCollection<OptimizerResults>();

            // Subscribes for the lifetime of the job; the handler below reacts only to the dirty
            // flag.
            optimizerInputData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(job_PropertyChanged);

        }

        void job_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other job property changes are ignored, and a dirty flag turning false does nothing
            // here.
            if (e.PropertyName.ToString() == "IsOptimizationDirty")
            {
                if (optimizerInputData.IsOptimizationDirty)
                {

                    /// Clear previous results
                    optimizeController.OptimizerResults.Clear();
                    // Results are dropped both in the controller and locally, so totals and the
                    // layout list agree that nothing is optimized.
                    optimizeController.ResetTotals();

                    this.OptimizedResults.Clear();
                    this.SelectedOptimizedResults = null;
                    this.IsOptimizeResultsEnabled = false;
                    // Resetting the selection clears the job's CurrentLayout, and the redraw
                    // clears the canvas and makes every readout refresh.
                    this.RefreshSelectedOptimizedView(null);
                }
            }
        }

        #region Code Initialization
        /// <summary>
        /// Initialize the Delegate Commands
        /// </summary>
        private void InitializeDelegateCommands()
        {
            // Menu Items
            this.ReOptimizeCommand = new DelegateCommand<object>(this.ExecuteCodeReOptimize);
            this.AddInputPiecesCommand = new DelegateCommand<object>(this.ExecuteAddInputPieces);

            // Optimization Toolbar
            this.OptimizedSheetBatchPrintLabelsCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetBatchPrintLabels, this.ExecuteCanOptimizedSheetBatchPrintLabels);
            this.OptimizedSheetBatchPrintReportCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetBatchPrintReport, this.ExecuteCanOptimizedSheetBatchPrintReport);
            this.OptimizedSheetFirstCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetFirst, this.ExecuteCanOptimizedSheetFirst);
            this.OptimizedSheetLastCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetLast, this.ExecuteCanOptimizedSheetLast);
            this.OptimizedSheetNextCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetNext, this.ExecuteCanOptimizedSheetNext);
            this.OptimizedSheetPreviousCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetPrevious, this.ExecuteCanOptimizedSheetPrevious);
            this.OptimizedSheetSinglePrintLabelsCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetSinglePrintLabels, this.ExecuteCanOptimizedSheetSinglePrintLabels);
            this.OptimizedSheetSinglePrintReportCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetSinglePrintReport, this.ExecuteCanOptimizedSheetSinglePrintReport);
            this.OptimizedSheetViewOrientationHorizontalCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewOrientationHorizontal, this.ExecuteCanOptimizedSheetViewOrientationHorizontal);
            // Created without a CanExecute delegate, unlike the explicit Horizontal and Vertical
            // commands.
            this.OptimizedSheetViewOrientationToggleCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewOrientationToggle);
            this.OptimizedSheetViewSaveAsBMPCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewSaveAsBMP, this.ExecuteCanOptimizedSheetViewSaveAsBMP);
            this.OptimizedSheetViewScaleToFitCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewScaleToFit, this.ExecuteCanOptimizedSheetViewScaleToFit);
            this.OptimizedSheetViewOrientationVerticalCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewOrientationVertical, this.ExecuteCanOptimizedSheetViewOrientationVertical);
            this.OptimizedSheetViewZoomInCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewZoomIn, this.ExecuteCanOptimizedSheetViewZoomIn);
            this.OptimizedSheetViewZoomOutCommand = new DelegateCommand<object>(this.ExecuteCodeOptimizedSheetViewZoomOut, this.ExecuteCanOptimizedSheetViewZoomOut);

        }
        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Drawing surface owned by the view; RefreshSelectedOptimizedView clears its children and
        /// sets its size on every redraw.
        /// </summary>
        public Canvas canLayout { get; set; }
        
        public Visibility EdgingLegendVisible
        {
            get
            {

                // Visible only when the last render produced at least one edging pattern; the
                // EdgingDashPatterns setter raises this property's change so the legend follows
                // each redraw.
                if (this.EdgingDashPatterns.Count >0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        public Visibility PiecesNotPlacedWarning
        {
            get
            {
                // Reads the controller's flag on every get; this class raises no change
                // notification for it, so the binding sees a new value only when it re-reads the
                // property.
                if (this.optimizeController.CannotPlacePiecesWarning)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            
        }
        private Visibility showReoptimizeBox = Visibility.Visible;
        public Visibility ShowReoptimizeBox
        {
            get
            {
                return showReoptimizeBox;
            }
            set
            {
                // Raises a change only when the visibility differs from the stored one.
                if (this.showReoptimizeBox != value)
                {
                    this.showReoptimizeBox = value;
                    OnPropertyChanged("ShowReoptimizeBox");
                }
            }
        }
        public Dictionary<string, IDashPattern> EdgingDashPatterns
        {
            get
            {
                return edgingDashPatterns;
            }
            // Replaced as a whole from the renderer's dictionary rather than edited, so both the
            // patterns and the dependent legend visibility are re-announced together.
            private set
            {
                this.edgingDashPatterns = value;
                OnPropertyChanged("EdgingDashPatterns");
                OnPropertyChanged("EdgingLegendVisible");
            }
        }

        public string OptimizationDiagramHeader
        {
            get
            {
                if (this.SelectedOptimizedResults != null)
                {

                    // Built from resources plus the selected material name and dimensions, ending
                    // with a literal ")"; with no selection the NA resource is used instead.
                    return Properties.Resources.OptimizationDiagram +
                               this.SelectedSheetMaterialName +
                               Properties.Resources.Separator +
                               this.SelectedSheetMaterialSize + ")";
                }
                else
                {
                    return Properties.Resources.OptimizationDiagram + Properties.Resources.NA;
                }

            }
        }
        bool isOptimizeResultsEnabled;
        public bool IsOptimizeResultsEnabled
        {
            get
            {
                return isOptimizeResultsEnabled;
            }
            private set
            {
                // Only a real change raises notifications, and each of the four print commands is
                // re-queried because its CanExecute returns this flag.
                if (value != this.isOptimizeResultsEnabled)
                {
                    this.isOptimizeResultsEnabled = value;

                    OnPropertyChanged("IsOptimizeResultsEnabled");

                    OptimizedSheetSinglePrintReportCommand.RaiseCanExecuteChanged();
                    OptimizedSheetSinglePrintLabelsCommand.RaiseCanExecuteChanged();
                    OptimizedSheetBatchPrintReportCommand.RaiseCanExecuteChanged();
                    OptimizedSheetBatchPrintLabelsCommand.RaiseCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Data that feeds the Previous/Next Material Pieces displays for Optimized Results
        /// </summary>
        private ObservableCollection<OptimizerResults> optimizedResults;
        public ObservableCollection<OptimizerResults> OptimizedResults
        {
            get
            {
                // Exposes the single collection created in the constructor;
                // LoadOptimizedResultSheets and job_PropertyChanged clear it in place.
                return this.optimizedResults;
            }
        }

        public Visibility ShowWhenOptimizedResultSelected
        {
            get
            {
                // Lets the view hide the per-layout detail panel whenever no layout is selected.
                if ( this.SelectedOptimizedResults == null)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        OptimizerResults selectedOptimizedResults;
        /// <summary>
        /// OptimizerResults for the Selected Sheet of stock material
        /// </summary>
        public OptimizerResults SelectedOptimizedResults
        {
            get
            {
                return this.selectedOptimizedResults;
            }
            set
            {
                // Comparison is by reference, so re-selecting the same wrapper does not redraw.
                if (selectedOptimizedResults != value)
                {
                    this.selectedOptimizedResults = value;
                    // The redraw runs before the change notification and before the job's
                    // CurrentLayout is updated, so the canvas is already current when listeners
                    // react; a null selection sets CurrentLayout to null.
                    this.RefreshSelectedOptimizedView(null);
                    
                    OnPropertyChanged("SelectedOptimizedResults");

                    optimizerInputData.CurrentLayout = (this.selectedOptimizedResults == null) ? null : this.selectedOptimizedResults.OptimizedSheetResults;
                }
            }
        }

        public string SelectedSheetMaterialName
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    // Each material readout looks up the selected layout's material in
                    // SheetMaterials.Current by the linked input sheet's ExternalSheetID, and
                    // returns an empty string with nothing selected.
                    return SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].Name;
                }
            }
        }
        public string SelectedSheetMaterialSize
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    return SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].Dimensions;
                }
            }
        }
        public string SelectedSheetMaterialLength
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    return SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].LengthString;


                }
            }
        }
        public string SelectedSheetMaterialWidth
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    return SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].WidthString;

                }

            }
        }
        public string SelectedSheetMaterialThickness
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    return SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].ThicknessString;

                }
            }
        }
        public long SelectedSheetMaterialTotalNoSheets
        {
            get
            {
               
                if (this.SelectedOptimizedResults == null)
                {
                    return 0;
                }
                else
                {

                    // Adds up Occurances for every layout cut from the same input sheet as the
                    // selected one; e.g. three layouts of that sheet used 4, 2 and 1 times give 7.
                    return (from results in optimizedResults
                             where results.OptimizedSheetResults.LinkedInputSheet == this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet
                             select results.OptimizedSheetResults.Occurances).Sum();
                }

            }
        }
        public double SelectedSheetMaterialWastage
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return 0;
                }
                else
                {
                    // Returns the selected layout's own UtilizationUnused, or 0 with nothing
                    // selected.
                    return this.SelectedOptimizedResults.OptimizedSheetResults.UtilizationUnused;
                }                
             }
        }
        public string SelectedUniqueLayoutCutLength
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    // Cut length is held in base units and converted to a display string through
                    // UnitMeasure.
                    return UnitMeasure.ConvertBaseMeasureToString(this.SelectedOptimizedResults.OptimizedSheetResults.CutLength);
                }
            }
        }
        public string SelectedUniqueLayoutNoSheets
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    // How many sheets are cut with this identical layout, as opposed to the
                    // material total computed above.
                    return this.SelectedOptimizedResults.OptimizedSheetResults.Occurances.ToString();
                }

            }
        }
        public string SelectedUniqueLayoutPiecesPerLayout
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return "";
                }
                else
                {
                    // Counts the pieces placed on one sheet of this layout, not across all its
                    // occurrences.
                    return this.SelectedOptimizedResults.OptimizedSheetResults.Pieces.Count.ToString();
                }
            }
        }
        public double SelectedUniqueLayoutWastage
        {
            get
            {
                if (this.SelectedOptimizedResults == null)
                {
                    return 0;
                }
                else
                {
                    return this.SelectedOptimizedResults.OptimizedSheetResults.UtilizationUnused;
                }
            }
        }
        

        /// <summary>
        /// Starts empty so EdgingLegendVisible reports Collapsed before the first render.
        /// </summary>
        private Dictionary<string, IDashPattern> edgingDashPatterns = new Dictionary<string, IDashPattern>();

        /// <summary>
        /// Data that feeds the Optimization Totals Readout at the top
        /// </summary>
        public string TotalNoSheetMaterials
        {
            get
            {
                // The totals readouts read the controller directly on each get;
                // RefreshSelectedOptimizedView publishes UpdateOptimizedStatsEvent for anything
                // that needs to re-read them.
                return this.optimizeController.TotalUniqueMaterials.ToString();
            }
        }
        public long TotalNoSheets
        {
            get
            {
                return this.optimizeController.TotalOptimizedSheets;
            }
        }
        public long TotalNoUniqueLayouts
        {
            get
            {
                return this.optimizeController.TotalUniqueLayouts;
            }
        }
        public Visibility GrainShowAnyDirection
        {
            get
            {
                if (this.selectedOptimizedResults != null)
                {
                    // Visible only for a selected material without grain; GrainShowAlongLength is
                    // its complement, and both are collapsed when nothing is selected.
                    if(!SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].HasGrain)
                    {
                        return Visibility.Visible;
                    }
                 }
                return Visibility.Collapsed;
            }
        }
        public Visibility GrainShowAlongLength
        {
            get
            {
                if (this.selectedOptimizedResults != null)
                {
                    if (SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].HasGrain)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }
        public double GrainLengthRotation
        {
            get
            {
                if (this.selectedOptimizedResults != null)
                {
                    // A grained material drawn horizontally has its length turned on screen, so
                    // the grain indicator is rotated 90; every other case returns 0.
                    if (SheetMaterials.Current[this.SelectedOptimizedResults.OptimizedSheetResults.LinkedInputSheet.ExternalSheetID].HasGrain)
                    {
                        if (this.ViewOrientation == RenderOrientation.Horizontal)
                        {
                            return 90;
                        }
                    }
                }
                return 0;
            }
        }
        public double TotalWastage
        {
            get
            {
                return this.optimizeController.UtilizationUnused;
            }
        }
        /// <summary>
        /// Property that sets the horizontal or vertical nature of the viwer
        /// </summary>
        public RenderOrientation ViewOrientation
        {
            get
            {
                // The orientation is kept as an int in application settings, so the choice
                // outlives this view model and is shared by everything reading that setting.
                return (RenderOrientation)LorlaLiaSettings.Settings.LayoutViewOrientation;
            }
            set
            {
                // Persists and redraws only on a real change, so re-selecting the current
                // orientation does no work.
                if ((int)value != LorlaLiaSettings.Settings.LayoutViewOrientation)
                {
                    LorlaLiaSettings.Settings.LayoutViewOrientation = (int)value;
                    OnPropertyChanged("ViewOrientation");
                    this.RefreshSelectedOptimizedView(null);
                }
            }
        }
        /// <summary>
        /// Renders the panel view size with a scale factor appled to the height and width
        /// </summary>
        public double ViewWidthScaled
        {
            get
            {
                // Both scaled sizes are recomputed on each get from ViewScale and the unscaled
                // view size, and are announced by the ViewScale and ViewWidth/ViewHeight setters.
                return ViewScale * ViewWidth;
            }
        }
        public double ViewHeightScaled
        {
            get
            {
                return ViewScale * ViewHeight;
            }
        }

        double containerWidth;
        /// <summary>
        /// Keep track to try and fit layout to it
        /// </summary>
        public double ContainerWidth
        {
            get
            {
                return containerWidth;
            }
            set
            {
                // Change notification is raised even when the value is unchanged; ScaleToFit reads
                // this together with ContainerHeight.
                if (containerWidth != value)
                {
                    containerWidth = value;
                }

                OnPropertyChanged("ContainerWidth");
            }
        }

        double containerHeight;
        public double ContainerHeight
        {
            get
            {
                return containerHeight;
            }
            set
            {
                if (containerHeight != value)
                {
                    containerHeight = value;
                }
                OnPropertyChanged("ContainerHeight");
            }
        }

        double viewWidth;
        /// <summary>
        /// Canvas width and height used to draw layout too.
        /// </summary>
        public double ViewWidth
        {
            get
            {
                return viewWidth;
            }
            set
            {
                if (viewWidth != value)
                {
                    // Set from the canvas size after each redraw; the setter always re-announces
                    // both the raw and the scaled width.
                    this.viewWidth = value;

                }
                OnPropertyChanged("ViewWidth");
                OnPropertyChanged("ViewWidthScaled");
            }
        }
        double viewHeight;
        public double ViewHeight
        {
            get
            {
                return viewHeight;
            }
            set
            {
                if (viewHeight != value)
                {
                    // Like ViewWidth, this always raises both the raw and the scaled height, even
                    // when unchanged.
                    this.viewHeight = value;
                }
                OnPropertyChanged("ViewHeight");
                OnPropertyChanged("ViewHeightScaled");
            }
        }
        /// <summary>
        /// trigger for enabling optimize buttons etc
        /// </summary>
        public bool IsOptimizationDirty
        {
            get
            {
                // Passes the job's flag through; RefreshSelectedOptimizedView raises its change so
                // bound buttons re-read it after each redraw.
                return this.optimizerInputData.IsOptimizationDirty;
            }
        }

        Visibility displayMoreInputPiecesRequired;

        public Visibility DisplayMoreInputPiecesRequired
        {
            get
            {
                return displayMoreInputPiecesRequired;
            }
            private set
            {
                // This visibility and DisplayReoptimizationRequired are set as a pair by
                // CheckPiecesNotPlacedWarning and raise changes only on a real change.
                if (displayMoreInputPiecesRequired != value)
                {
                    this.displayMoreInputPiecesRequired = value;
                    OnPropertyChanged("DisplayMoreInputPiecesRequired");

                }
            }
        }

        Visibility displayReoptimizationRequired;

        public Visibility DisplayReoptimizationRequired
        {
            get
            {
                return displayReoptimizationRequired;
            }
            private set
            {
                if (displayReoptimizationRequired != value)
                {
                    this.displayReoptimizationRequired = value;
                    OnPropertyChanged("DisplayReoptimizationRequired");
                }
            }
        }
       
        /// <summary>
        /// Starts at 0 until ScaleToFit or a zoom command sets it; every redraw ends by re-fitting,
        /// so zoom applies only to the layout currently shown.
        /// </summary>
        float viewScale;
        /// <summary>
        /// User selected Scale Factor
        /// </summary>

        public float ViewScale
        {
            get
            {
                return viewScale;
            }
            set
            {
                // A change also re-announces both scaled sizes, which are derived from this
                // factor.
                if (viewScale != value)
                {
                    this.viewScale = value;
                    OnPropertyChanged("ViewScale");
                    OnPropertyChanged("ViewHeightScaled");
                    OnPropertyChanged("ViewWidthScaled");
                }
            }
        }

        double grainRotation;
        /// <summary>
        /// Binding path for Grain Lines Rotating consts width panel
        /// </summary>
        public double GrainRotation
        {
            get
            {
                return grainRotation;
            }
            set
            {
                // Set by RefreshSelectedOptimizedView to 0 for vertical and 90 for horizontal; the
                // text rotation is re-announced with it because it is derived from this field.
                if (grainRotation != value)
                {
                    grainRotation = value;
                    OnPropertyChanged("GrainRotation");
                    OnPropertyChanged("TextGrainRotation");
                }
            }
        }


        public double TextGrainRotation
        {
            get
            {
                // Keeps text turned a quarter turn against the grain lines: 0 gives -90 and 90
                // gives 0.
                return grainRotation - 90;
            }
        }
        #endregion

        private void LoadOptimizedResultSheets(bool ReRun = false)
        {
            // The counter runs across all materials, so numbering continues rather than restarting
            // per material; e.g. two layouts of material A and one of B are labelled 1 and 2 for A
            // and 3 for B.
            int j = 0;
            // Rebuilds from scratch, so repeated loads never duplicate entries.
            this.OptimizedResults.Clear();
            // Load each of the Optimized layouts into the tab on the LHS
            foreach (ISheetMaterial Material in this.optimizerInputData.UsedSheetMaterials)
            {
                // Load each Material's Results in turn
                foreach (OptimizedSheet Sheet in this.optimizeController.OptimizerResults[ Material.UID].OptimizedUniqueLayouts)
                {
                    j++;
                    this.OptimizedResults.Add(new OptimizerResults(Properties.Resources.Layout + j.ToString() + ":"  + Material.Name,  Sheet));
                    
                }
            }

            // Selects the first layout when any exist, which redraws through the setter whenever
            // the new wrapper differs from the old selection.
            ExecuteCodeOptimizedSheetFirst(null);

            // Redraws again explicitly, which also covers the case where no layouts were added and
            // the selection setter never fired.
            this.RefreshSelectedOptimizedView(null);

            // Enabling after loading re-queries the print commands, which stay disabled until a
            // load has run.
            this.IsOptimizeResultsEnabled = true; 

            
        }
        private void CheckPiecesNotPlacedWarning(object ignored)
        {
            // With no pieces the view asks for more input; otherwise it offers re-optimizing, and
            // exactly one of the two prompts is visible either way.
            if (this.optimizerInputData.Pieces.Count <= 0)
            {
                this.DisplayMoreInputPiecesRequired = Visibility.Visible;
                this.DisplayReoptimizationRequired = Visibility.Collapsed;
            }
            else
            {
                this.DisplayMoreInputPiecesRequired = Visibility.Collapsed;
                this.DisplayReoptimizationRequired = Visibility.Visible;
            }
        }
        private void RefreshSelectedOptimizedView(object ignored)
        {
            this.canLayout.UseLayoutRounding = false;
            // The canvas is always emptied first, so a redraw never layers a new layout over an
            // old one.
            this.canLayout.Children.Clear();

            bool doRefresh = true;

            if (this.SelectedOptimizedResults == null)
            {
                doRefresh = false;
            }

            // The count check also catches a selection left over after OptimizedResults was
            // cleared, because clearing the list does not reset SelectedOptimizedResults.
            if(this.OptimizedResults.Count <= 0)
            {
                doRefresh = false;
            }

            if (doRefresh)
            {
                // Vertical keeps the sheet's height and width; Horizontal swaps them and turns the
                // grain by 90. For a sheet of height 2440 and width 1220, vertical gives a canvas
                // 1320 wide and 2540 tall, horizontal 2540 wide and 1320 tall.
                switch (this.ViewOrientation)
                {
                    case RenderOrientation.Vertical:
                        // Add on 50 for padding + 50 for grain box
                        this.canLayout.Height = this.SelectedOptimizedResults.OptimizedSheetResults.Position.Height + 100;
                        this.canLayout.Width = this.SelectedOptimizedResults.OptimizedSheetResults.Position.Width + 100;
                        this.GrainRotation = 0;
                        break;
                    case RenderOrientation.Horizontal:
                        // Add on 50 for padding + 50 for grain box
                        this.canLayout.Width = this.SelectedOptimizedResults.OptimizedSheetResults.Position.Height + 100;
                        this.canLayout.Height = this.SelectedOptimizedResults.OptimizedSheetResults.Position.Width + 100;
                        this.GrainRotation = 90;
                        break;
                }

                // The unscaled view size copies the canvas size so ScaleToFit and the scaled sizes
                // work from the drawing just made.
                this.ViewWidth = this.canLayout.Width;
                this.ViewHeight = this.canLayout.Height;




                // The renderer gets the sheet's unrotated height and width and is told the
                // orientation separately, leaving it to turn the drawing.
                wpfElementRenderer = new WpfElementRenderer(this.canLayout, 80, 80, 1, this.SelectedOptimizedResults.OptimizedSheetResults.Position.Height, this.SelectedOptimizedResults.OptimizedSheetResults.Position.Width);
                wpfElementRenderer.Orientation = this.ViewOrientation;

                OptimizationRenderer optRen = new OptimizationRenderer(this.wpfElementRenderer);
                optRen.DrawSheetWithPieces(this.SelectedOptimizedResults.OptimizedSheetResults,  this.optimizerInputData);
                 // Replacing the patterns after drawing keeps the edging legend in step with the
                 // layout just rendered.
                 EdgingDashPatterns = optRen.EdgingDashPatterns;
            }
            else
            {
                /// Remove any remnants
                this.canLayout.Children.Clear();
            }
            

           

            // Paging availability depends on the selection and list size, so all four navigation
            // commands are re-queried after every redraw, along with the single report command.
            this.OptimizedSheetFirstCommand.RaiseCanExecuteChanged();
            this.OptimizedSheetLastCommand.RaiseCanExecuteChanged();
            this.OptimizedSheetNextCommand.RaiseCanExecuteChanged();
            this.OptimizedSheetPreviousCommand.RaiseCanExecuteChanged();
            this.OptimizedSheetSinglePrintReportCommand.RaiseCanExecuteChanged();

            // Every derived readout is re-announced here because their getters compute from the
            // selection and have no setters of their own.
            OnPropertyChanged("IsOptimizationDirty");
            OnPropertyChanged("OptimizationDiagramHeader");
            OnPropertyChanged("SelectedSheetMaterialName");
            OnPropertyChanged("SelectedSheetMaterialSize");
            OnPropertyChanged("SelectedSheetMaterialLength");
            OnPropertyChanged("SelectedSheetMaterialWidth");
            OnPropertyChanged("SelectedSheetMaterialThickness");
            OnPropertyChanged("SelectedSheetMaterialTotalNoSheets");
            OnPropertyChanged("SelectedSheetMaterialWastage");
            OnPropertyChanged("OptimizedSheetMaterialResults");
            OnPropertyChanged("SelectedOptimizedResults");
            OnPropertyChanged("SelectedUniqueLayoutCutLength");
            OnPropertyChanged("SelectedUniqueLayoutNoSheets");
            OnPropertyChanged("SelectedUniqueLayoutPiecesPerLayout");
            OnPropertyChanged("SelectedUniqueLayoutWastage");
            OnPropertyChanged("ShowWhenOptimizedResultSelected");
            OnPropertyChanged("GrainShowAnyDirection");
            OnPropertyChanged("GrainShowAlongLength");
            OnPropertyChanged("GrainLengthRotation");
            
            // Lets other views refresh their totals after each redraw or clear.
            this.eventAggregator.GetEvent<UpdateOptimizedStatsEvent>().Publish(null);

            // Re-fitting last means every new layout or orientation starts fully visible, using
            // the ViewWidth and ViewHeight set above.
            ExecuteCodeOptimizedSheetViewScaleToFit(null);
        }

        private void canLayout_Loaded(object sender, RoutedEventArgs e)
        {
            ExecuteCodeOptimizedSheetViewScaleToFit(null);
            // Detaches itself after the first run, so later loads of the canvas do not reset the
            // user's zoom.
            this.canLayout.Loaded -= canLayout_Loaded;
        }
    }
}
