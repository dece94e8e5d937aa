/*
 * Writes one layout as a PNG image: the layout is drawn across on a new canvas, as the results tab
 * draws it, and the canvas is saved as a picture.
 */
using LorlaLia.Classes;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizedResults.Export
{
    public class OptimizedSheetExportPng : IOptimizedSheetExportPng
    {
        private readonly ICanvasOptimizationLayoutRendererOnNewCanvas _canvasOptimizationLayoutRendererOnNewCanvas;

        public OptimizedSheetExportPng(ICanvasOptimizationLayoutRendererOnNewCanvas canvasOptimizationLayoutRendererOnNewCanvas)
        {
            _canvasOptimizationLayoutRendererOnNewCanvas = canvasOptimizationLayoutRendererOnNewCanvas;
        }

        public bool Export(IUniqueOptimizedSheet optimizedSheetResults, string fileName)
        {
            var canvas = _canvasOptimizationLayoutRendererOnNewCanvas.Create(optimizedSheetResults);
            ImageClass.SaveCanvas(canvas, 90, fileName);
            return true;
        }
    }
}
