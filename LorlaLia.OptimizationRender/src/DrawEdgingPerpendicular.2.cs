/*
 * Draws a panel's edging as rows of short perpendicular dashed ticks along its four edges.
 * DrawEdging derives one tick spacing and one tick length from the edging settings, then runs four
 * side routines in a fixed order. Each routine picks its dash pattern by one of the panel's four
 * edging material ids and steps the tick position across the panel with a do-while loop. It hands
 * every tick to the shared renderer's DrawDashLine.
 */
namespace LorlaLia.OptimizationRender
{
    using System.Collections.Generic;

    using Interfaces;

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class DrawEdgingPerpendicular : IDrawEdging
    {
        private readonly IBaseRenderer renderer;

        public DrawEdgingPerpendicular(IBaseRenderer renderer)
        {
            this.renderer = renderer;
        }

        public void DrawEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings)
        {
            // Spacing grows with the scaled edging line thickness plus a fixed 5; thickness 1 and
            // scale 2 give 1 * 2 * 5 + 5 = 15 units between ticks, and with nonnegative thickness
            // and scale the step is never under 5, so the loops always advance.
            double spacing = edgingRenderSettings.EdgingRenderLine.LineThickness *
                                         this.renderer.OptimizationRenderSettings.LineThicknessScale * 5.0 + 5.0;
            // Each tick spans half of the edging offset, so an offset of 10 gives ticks 5 units
            // long.
            double lineLength = edgingRenderSettings.EdgingOffset * 0.5;
            this.DrawTopEdging(panel, edgingRenderSettings.EdgingRenderLine, spacing, lineLength, edgingRenderSettings.EdgingDashPatterns);
            this.DrawLeftEdging(panel, edgingRenderSettings.EdgingRenderLine, spacing, lineLength, edgingRenderSettings.EdgingDashPatterns);
            this.DrawBottomEdging(panel, edgingRenderSettings.EdgingRenderLine, spacing, lineLength, edgingRenderSettings.EdgingDashPatterns);
            this.DrawRightEdging(panel, edgingRenderSettings.EdgingRenderLine, spacing, lineLength, edgingRenderSettings.EdgingDashPatterns);
        }

        private void DrawRightEdging(IOptimizedPanel panel, IRenderLine renderLine, double spacing, double lineLength, IEdgingDashPatterns edgingDashPatterns)
        {
            // Half the scaled thickness, negated here; it is passed as the third point and also
            // used in the loop bound, ending the walk half a scaled line short of Left + Width.
            double renderLineThicnkness = -renderLine.LineThickness * 0.5 * this.renderer.OptimizationRenderSettings.LineThicknessScale;

            // Vertical ticks start on the Top + Height edge and reach lineLength back toward Top,
            // the first one spacing in from Left.
            double x = panel.Position.Left + spacing;
            double y = panel.Position.Top + panel.Position.Height;
            double xEnd = x;
            double yEnd = panel.Position.Top + panel.Position.Height - lineLength;

            // With EdgingDashPatterns as the collection, a material id that has no entry throws
            // KeyNotFoundException here.
            IEnumerable<double> lineSpacings =
                edgingDashPatterns[panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid].Dashes;

            // A do-while draws at least one tick, even on a panel narrower than the spacing.
            do
            {
                this.renderer.DrawDashLine(
                new RenderPoint(x, y),
                new RenderPoint(xEnd, yEnd),
                new RenderPoint(0.0, renderLineThicnkness),
                renderLine,
                lineSpacings,
                RenderLinePlacement.Center,
                true);
                x += spacing;
                xEnd = x;
            }
            while (x < panel.Position.Left + panel.Position.Width + renderLineThicnkness);
        }

        /// <summary>
        /// Draws horizontal ticks from the Left edge inward, stepping down from Top + spacing,
        /// using the Length1 material id's pattern.
        /// </summary>
        private void DrawTopEdging(IOptimizedPanel panel, IRenderLine renderLine, double spacing, double lineLength, IEdgingDashPatterns edgingDashPatterns)
        {
            double renderLineThicnkness = renderLine.LineThickness * 0.5 * this.renderer.OptimizationRenderSettings.LineThicknessScale;
            
            double x = panel.Position.Left;
            double y = panel.Position.Top + spacing;
            double xEnd = panel.Position.Left + lineLength;
            double yEnd = y;

            IEnumerable<double> lineSpacings =
               edgingDashPatterns[panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid].Dashes;

            do
            {
                this.renderer.DrawDashLine(
                new RenderPoint(x, y),
                new RenderPoint(xEnd, yEnd),
                new RenderPoint(renderLineThicnkness, 0),
                renderLine,
                lineSpacings,
                RenderLinePlacement.Center,
                true);
                // With Top 0, Height 100, spacing 15 and half thickness 1, ticks land at y = 15,
                // 30, ..., 90, and then 105 fails y < 99 and ends the loop.
                y += spacing;
                yEnd = y;
            }
            while (y < (panel.Position.Top + panel.Position.Height - renderLineThicnkness));

        }

        /// <summary>
        /// Draws vertical ticks hanging from the Top edge, stepping right from Left + spacing while
        /// x stays half a scaled line short of Left + Width, using the Width1 material id's
        /// pattern.
        /// </summary>
        private void DrawBottomEdging(IOptimizedPanel panel, IRenderLine renderLine, double spacing, double lineLength, IEdgingDashPatterns edgingDashPatterns)
        {
            double renderLineThicnkness = renderLine.LineThickness * 0.5 * this.renderer.OptimizationRenderSettings.LineThicknessScale;

            double x = panel.Position.Left + spacing;
            double y = panel.Position.Top;
            double xEnd = x;
            double yEnd = panel.Position.Top + lineLength;

            IEnumerable<double> lineSpacings =
              edgingDashPatterns[panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid].Dashes;

            do
            {
                this.renderer.DrawDashLine(
                new RenderPoint(x, y),
                new RenderPoint(xEnd, yEnd),
                new RenderPoint(0.0, renderLineThicnkness),
                renderLine,
                lineSpacings,
                RenderLinePlacement.Center,
                true);
                x += spacing;
                xEnd = x;
            }
            while (x < (panel.Position.Left + panel.Position.Width - renderLineThicnkness));
        }

        /// <summary>
        /// Puts horizontal ticks on the Left + Width edge pointing back toward Left, using the
        /// Length2 material id's pattern; because the half thickness is negative here, the loop
        /// stops half a scaled line above Bottom.
        /// </summary>
        private void DrawLeftEdging(IOptimizedPanel panel, IRenderLine renderLine, double spacing, double lineLength, IEdgingDashPatterns edgingDashPatterns)
        {
            double renderLineThicnkness = -renderLine.LineThickness * 0.5 * this.renderer.OptimizationRenderSettings.LineThicknessScale;

            double x = panel.Position.Left + panel.Position.Width;
            double y = panel.Position.Top + spacing;
            double xEnd = panel.Position.Left + panel.Position.Width - lineLength;
            double yEnd = y;

            IEnumerable<double> lineSpacings =
              edgingDashPatterns[panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid].Dashes;

            do
            {
                this.renderer.DrawDashLine(
                new RenderPoint(x, y),
                new RenderPoint(xEnd, yEnd),
                new RenderPoint(renderLineThicnkness, 0.0),
                renderLine,
                lineSpacings,
                RenderLinePlacement.Center,
                true);
                y += spacing;
                yEnd = y;
            }
            while (y < panel.Position.Bottom + renderLineThicnkness);
        }
    }
}
