/*
 * Turns bottom-bar button presses into calls on five injected request services for the
 * optimized-layout diagram. The constructor stores each service in a readonly field and then
 * builds one command per action. Each command calls a private method that forwards to a single
 * service call with no arguments. Zoom in and zoom out share one service, while rotate, flip,
 * scale-to-fit and export each have their own. The class keeps no state beyond these service
 * references.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsBottomNavigationViewModel : ViewModelBase
    {
        #region Construction

        /// <summary>
        /// Parameters are stored exactly as given, with no null check. A null service therefore
        /// fails only when its command runs, with a NullReferenceException, not at construction.
        /// </summary>
        public TabOptimizedResultsBottomNavigationViewModel(IOptimizationDiagramScaleToFitRequest optimizationDiagramScaleToFitRequest, 
                                                            IOptimizationDiagramRotateRequest optimizationDiagramRotateRequest, 
                                                            IOptimizationDiagramFlipRequest optimizationDiagramFlipRequest, 
                                                            IOptimizationDiagramZoomRequest optimizationDiagramZoomRequest,
                                                            IOptimizationDiagramExportAllLayoutsRequest optimizationDiagramExportAllLayoutsRequest)
        {
            this.optimizationDiagramScaleToFitRequest = optimizationDiagramScaleToFitRequest;
            this.optimizationDiagramRotateRequest = optimizationDiagramRotateRequest;
            this.optimizationDiagramFlipRequest = optimizationDiagramFlipRequest;
            this.optimizationDiagramZoomRequest = optimizationDiagramZoomRequest;
            this.optimizationDiagramExportAllLayoutsRequest = optimizationDiagramExportAllLayoutsRequest;
            // Every command ignores its parameter and its CanExecute always returns true, so the
            // buttons stay enabled whatever state the diagram is in. The lambdas read the fields
            // only at execution time, after the constructor has assigned them.
            ExportLayoutsCommand = new DelegateCommand<object>(
                c => ExportAllLayouts(),
                c => true);

            OptimizedSheetViewZoomInCommand = new DelegateCommand<object>(
                c => OptimizedSheetViewZoomIn(),
                c => true);

            OptimizedSheetViewZoomOutCommand = new DelegateCommand<object>(
                c => OptimizedSheetViewZoomOut(),
                c => true);

            OptimizedSheetViewOrientationToggleCommand = new DelegateCommand<object>(
                c => OptimizedSheetViewOrientationToggle(),
                c => true);

            OptimizedSheetViewOrientationFlipCommand = new DelegateCommand<object>(
                c => OptimizedSheetViewOrientationFlip(),
                c => true);

            OptimizedSheetViewScaleToFitCommand = new DelegateCommand<object>(
                c => OptimizedSheetViewScaleToFit(),
                c => true);

        }

        #endregion

        #region Properties

        public DelegateCommand<object> OptimizedSheetViewUseMaterialCommand { get; private set; }

        public DelegateCommand<object> OptimizedSheetViewOrientationFlipCommand { get; private set; }

        public DelegateCommand<object> OptimizedSheetViewOrientationToggleCommand { get; private set; }

        public DelegateCommand<object> OptimizedSheetViewScaleToFitCommand { get; private set; }

        public DelegateCommand<object> ExportLayoutsCommand { get; private set; }

        public DelegateCommand<object> OptimizedSheetViewZoomInCommand { get; private set; }

        public DelegateCommand<object> OptimizedSheetViewZoomOutCommand { get; private set; }

        #endregion Properties

        #region Private

        /// <summary>
        /// The whole export is delegated to the service; this method passes no layouts, paths or
        /// options and handles no errors itself.
        /// </summary>
        private void ExportAllLayouts()
        {
            optimizationDiagramExportAllLayoutsRequest.Export();
        }

        private void OptimizedSheetViewScaleToFit()
        {
            // No target size is passed, so the service works out what "fit" means.
            optimizationDiagramScaleToFitRequest.ScaleToFitRequest();
        }

        /// <summary>
        /// Zoom in and zoom out both go through the same zoom service; no step size or limit is
        /// applied here.
        /// </summary>
        private void OptimizedSheetViewZoomOut()
        {
            optimizationDiagramZoomRequest.ZoomOut();
        }

        private void OptimizedSheetViewZoomIn()
        {
            optimizationDiagramZoomRequest.ZoomIn();
        }

        private void OptimizedSheetViewOrientationToggle()
        {
            // The orientation-toggle command maps to Rotate, so the rotation angle and direction
            // are decided by the rotate service, not by this class.
            optimizationDiagramRotateRequest.Rotate();
        }

        private void OptimizedSheetViewOrientationFlip()
        {
            // The flip command forwards to Flip with no axis argument; which axis is mirrored is
            // left to the service.
            optimizationDiagramFlipRequest.Flip();
        }




        #endregion Private

        #region Construction

        /// <summary>
        /// These fields are set only in the constructor and never replaced, so each command always
        /// reaches the same service instance for as long as the view model lives.
        /// </summary>
        private readonly IOptimizationDiagramScaleToFitRequest optimizationDiagramScaleToFitRequest;
        private readonly IOptimizationDiagramRotateRequest optimizationDiagramRotateRequest;
        private readonly IOptimizationDiagramFlipRequest optimizationDiagramFlipRequest;
        private readonly IOptimizationDiagramZoomRequest optimizationDiagramZoomRequest;
        private readonly IOptimizationDiagramExportAllLayoutsRequest optimizationDiagramExportAllLayoutsRequest;

        #endregion Construction
    }
}
