/*
 * Maps a rectangle into screen space in a fixed order: scale, then rotate by -90 for horizontal
 * orientation, then flip Y if enabled, then shift by the settings offset.
 */
using System.Windows;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.General
{
    public class NormalizeRect : INormalizeRect
    {
        public IRenderRect Normalize(IRenderRect renderRect, IBaseRenderer baseRenderer)
        {
            var newRenderRect = new RenderRect(renderRect);
            // Scaling comes first, so the rotation and the Y flip act on already scaled
            // coordinates.
            newRenderRect.AdjustScale(baseRenderer.OptimizationRenderSettings.Scale);
            // Rotation and Y flip mirror the point transform, so rectangles line up with
            // normalised lines.
            if (baseRenderer.OptimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
                newRenderRect.Rotate(-90, baseRenderer.OptimizationRenderSettings.SheetWidth,
                    baseRenderer.OptimizationRenderSettings.Scale);
            if (baseRenderer.OptimizationRenderSettings.InvertY)
                newRenderRect.InvertY(baseRenderer.OptimizationRenderSettings.ContainerHeight,
                    baseRenderer.OptimizationRenderSettings.Offset.Y);
            // The offset is added last, after any rotation or flip, so it is not itself scaled or
            // rotated.
            newRenderRect.AddOffset(baseRenderer.OptimizationRenderSettings.Offset.X,
                baseRenderer.OptimizationRenderSettings.Offset.Y);
            return newRenderRect;
        }
    }
}
