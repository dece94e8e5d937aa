/*
 * Draws the selected optimized layout on one canvas for the render area of the results tab, and
 * zooms, turns, mirrors and fits it on request. The canvas is drawn at full size, across the long
 * side of the sheet unless the view is turned, and shown at ViewScale. Turning and mirroring are
 * kept in the display settings, so the next layout and the next start show the same view.
 */
using System.Windows.Controls;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Interfaces.Render;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsRenderArea : ViewModelBase
    {
        private const int BorderWidth = 5;

        private readonly CanvasOptimizationLayoutRenderer _canvasOptimizationLayoutRenderer;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegendViewModel;
        private readonly ISettingsOptimizationRenderOffset _settingsOptimizationRenderOffset;
        private readonly ISettingsDisplay _settingsDisplay;
        private readonly IZoom _zoom;
        private readonly IScaleToView _scaleToView;
        private IUniqueOptimizedSheet _uniqueOptimizedSheet;
        private float _viewScale = 1;
        private double _containerWidth;
        private double _containerHeight;

        public TabOptimizedResultsRenderArea(IEventAggregator eventAggregator,
            CanvasOptimizationLayoutRenderer canvasOptimizationLayoutRenderer,
            OptimizationLayoutCanvasFactory optimizationLayoutCanvasFactory,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel,
            ISettingsOptimizationRenderOffset settingsOptimizationRenderOffset,
            ISettingsDisplay settingsDisplay,
            IZoom zoom,
            IScaleToView scaleToView)
        {
            _canvasOptimizationLayoutRenderer = canvasOptimizationLayoutRenderer;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _tabOptimizedResultsEdgingLegendViewModel = tabOptimizedResultsEdgingLegendViewModel;
            _settingsOptimizationRenderOffset = settingsOptimizationRenderOffset;
            _settingsDisplay = settingsDisplay;
            _zoom = zoom;
            _scaleToView = scaleToView;
            OptimizationLayout = optimizationLayoutCanvasFactory.Create(ScaleToFit);

            eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>().Subscribe(sheet =>
            {
                _uniqueOptimizedSheet = sheet;
                Render();
            });
            eventAggregator.GetEvent<NotifyOptimizationResultsClear>().Subscribe(o =>
            {
                _uniqueOptimizedSheet = null;
                Render();
            });
            eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Subscribe(o => Render());
            eventAggregator.GetEvent<RequestOptimizationDiagramZoomInEvent>().Subscribe(o => ViewScale = _zoom.Enlarge(ViewScale));
            eventAggregator.GetEvent<RequestOptimizationDiagramZoomOutEvent>().Subscribe(o => ViewScale = _zoom.Reduce(ViewScale));
            eventAggregator.GetEvent<RequestOptimizationDiagramScaleToFitEvent>().Subscribe(o => ScaleToFit());
            eventAggregator.GetEvent<RequestOptimizationDiagramRotateEvent>().Subscribe(o =>
            {
                _settingsDisplay.LayoutViewOrientation = _settingsDisplay.LayoutViewOrientation == 0 ? 1 : 0;
                Render();
                ScaleToFit();
            });
            eventAggregator.GetEvent<RequestOptimizationDiagramFlipEvent>().Subscribe(o =>
            {
                _settingsDisplay.LayoutViewFlipped = !_settingsDisplay.LayoutViewFlipped;
                Render();
            });
        }

        public Canvas OptimizationLayout { get; private set; }

        public float ViewScale
        {
            get { return _viewScale; }
            private set
            {
                _viewScale = value;
                OnPropertyChanged(() => ViewScale);
            }
        }

        /// <summary>
        /// The size of the area the canvas is shown in, which scale-to-fit fills.
        /// </summary>
        public void SetContainerSize(double width, double height)
        {
            _containerWidth = width;
            _containerHeight = height;
        }

        private void Render()
        {
            OptimizationLayout.Children.Clear();
            if (_uniqueOptimizedSheet == null)
                return;

            // Drawn across, the sheet's Height runs along the canvas width; turned, it runs down.
            var rotated = _settingsDisplay.LayoutViewOrientation != 0;
            var position = _uniqueOptimizedSheet.Position;
            OptimizationLayout.Width = (rotated ? position.Width : position.Height) + _settingsOptimizationRenderOffset.XPosition + BorderWidth;
            OptimizationLayout.Height = (rotated ? position.Height : position.Width) + _settingsOptimizationRenderOffset.YPosition + BorderWidth;
            _canvasOptimizationLayoutRenderer.RenderCurrentLayout(RenderOrientation.Horizontal, OptimizationLayout, _uniqueOptimizedSheet,
                _optimizationRenderSettingsGeneralFactory.CreateScreenSettings(), _tabOptimizedResultsEdgingLegendViewModel.EdgingDashPatternsForJob,
                _settingsDisplay.LayoutViewFlipped, rotated);
        }

        private void ScaleToFit()
        {
            if (_uniqueOptimizedSheet == null || _containerWidth <= 0 || _containerHeight <= 0)
                return;

            ViewScale = _scaleToView.Scale(_containerHeight, _containerWidth, OptimizationLayout.Height, OptimizationLayout.Width);
        }
    }
}
