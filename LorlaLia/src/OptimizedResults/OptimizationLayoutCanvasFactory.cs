/*
 * Creates transparent canvases that run a supplied action once, on their first Loaded event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace LorlaLia.OptimizedResults
{
    public class OptimizationLayoutCanvasFactory
    {
        private Action _scaleToFitAction;
        private Canvas _canvasOptimizationLayout;

        public OptimizationLayoutCanvasFactory()
        {
        }

        public Canvas Create(Action scaleToFitAction)
        {
            _scaleToFitAction = scaleToFitAction;

            _canvasOptimizationLayout = new Canvas();
            _canvasOptimizationLayout.Loaded += _canvasOptimizationLayout_Loaded;
            // A transparent brush, unlike a null background, lets WPF hit-test the whole canvas
            // area.
            _canvasOptimizationLayout.Background = Brushes.Transparent;

            return _canvasOptimizationLayout;
        }

        private void _canvasOptimizationLayout_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler reads the fields rather than sender, so it acts on the canvas and action
            // stored by the latest Create call. Unhooking it stops the action from running on
            // later loads.
            _scaleToFitAction();
            _canvasOptimizationLayout.Loaded -= _canvasOptimizationLayout_Loaded;
        }
    }
}
