/*
 * Builds the WPF implementation of IBaseRenderer by passing the canvas, both normalizers and the
 * render settings straight to WpfBaseRenderer, so callers depend only on the interface.
 */
using System.Windows.Controls;
using LorlaLia.OptimizationRender.BaseRenderers.Wpf;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.BaseRenderers
{
    public class BaseRendererFactory
    {
        public BaseRendererFactory()
        {
        }

        public IBaseRenderer Create(Canvas displayCanvas, INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, IOptimizationRenderSettings optimizationRenderSettings) 
        {
            return new WpfBaseRenderer(displayCanvas, normalizeRect, normalizePointForRendering, optimizationRenderSettings);
        }
    }
}
