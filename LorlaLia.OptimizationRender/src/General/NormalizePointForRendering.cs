/*
 * Maps a model point to screen coordinates by scaling it and adding the caller's offset. In
 * horizontal orientation it then rotates the point -90 degrees and shifts it by the scaled sheet
 * width. It can optionally mirror Y within the container, and finally adds the settings' own
 * offset.
 */
using System.Windows;
using System.Windows.Media;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.General
{
    public class NormalizePointForRendering : INormalizePointForRendering
    {
        public IRenderPoint Normalize(IRenderPoint pos, IRenderPoint offset,
            IOptimizationRenderSettings optimizationRenderSettings)
        {
            RenderPoint scaled = new RenderPoint(pos);
            scaled.UniformMultiplication(optimizationRenderSettings.Scale);
            scaled.UniformAddition(offset);
            if (optimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
            {
                Point vectorPoint = new Point(scaled.X, scaled.Y);
                // A -90 degree rotation maps (x,y) to (y,-x), so (3,5) becomes (5,-3). Adding
                // SheetWidth*Scale afterwards brings the negative Y back into the sheet's range.
                System.Windows.Media.RotateTransform rotateTransform = new RotateTransform(-90);
                Point transform = rotateTransform.Transform(vectorPoint);
                scaled.X = transform.X;
                scaled.Y = transform.Y + optimizationRenderSettings.SheetWidth*optimizationRenderSettings.Scale;
            }
            if (optimizationRenderSettings.InvertY)
            {
                // The settings offset Y is subtracted twice here and added once later. The net
                // effect is a mirror inside the container, with the offset still applied once.
                scaled.Y = optimizationRenderSettings.ContainerHeight - optimizationRenderSettings.Offset.Y
                           *2 - scaled.Y;
            }
            scaled.UniformAddition(optimizationRenderSettings.Offset);
            return scaled;
        }
    }
}
