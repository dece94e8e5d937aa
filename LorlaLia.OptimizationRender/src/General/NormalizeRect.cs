using System.Windows;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.General
{
    public class NormalizeRect : INormalizeRect
    {
        public IRenderRect Normalize(IRenderRect renderRect, IBaseRenderer baseRenderer)
        {
            // AdjustScale changes the caller's rectangle in place before it is copied.
            renderRect.AdjustScale(baseRenderer.OptimizationRenderSettings.Scale);
            var newRenderRect = new RenderRect(renderRect);
            // Rotation and Y flip mirror the point transform, so rectangles line up with
            // normalised lines.
            if (baseRenderer.OptimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
                newRenderRect.Rotate(-90, baseRenderer.OptimizationRenderSettings.SheetWidth,
                    baseRenderer.OptimizationRenderSettings.Scale);
            if (baseRenderer.OptimizationRenderSettings.InvertY)
                newRenderRect.InvertY(baseRenderer.OptimizationRenderSettings.ContainerHeight,
                    baseRenderer.OptimizationRenderSettings.Offset.Y);
            newRenderRect.AddOffset(baseRenderer.OptimizationRenderSettings.Offset.X,
                baseRenderer.OptimizationRenderSettings.Offset.Y);
            return newRenderRect;
        }
    }
}
