/*
 * Draws edge-banding marks as short dashed ticks set at right angles to each banded side of a
 * panel. DrawEdging works out two lengths from the render settings and passes the same values to
 * four side routines. Each routine picks the dash pattern for the banding material on its side,
 * then steps along that side drawing one tick per step through the shared base renderer. The base
 * renderer's OptimizationRenderSettings also feeds the line thickness scale used for spacing and
 * end margins.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// Implements IDrawEdging with ticks that stand perpendicular to the panel edge, drawn inward
    /// from the edge line.
    /// </summary>
    public class DrawEdgingPerpendicular : IDrawEdging
    {
        private readonly IBaseRenderer baseRenderer;

        public DrawEdgingPerpendicular(IBaseRenderer renderer)
        {
            this.baseRenderer = renderer;
        }
        #region IDrawEdging Members

        /// <summary>
        /// Each side takes its pattern from the edging settings' dash patterns, so every material
        /// uid on the piece's edging needs an entry there.
        /// </summary>
        public void DrawEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings)
        {

            // Tick spacing grows with line thickness; e.g. LineThickness 1 and scale 1 give
            // 1*1*5+5 = 10. With non-negative thickness and scale it is at least 5, so the side
            // loops always move forward.
            var edgingThicknessOffset = edgingRenderSettings.EdgingRenderLine.LineThickness * this.baseRenderer.OptimizationRenderSettings.LineThicknessScale * 5 + 5;
            // Half the edging offset becomes the tick length; e.g. an EdgingOffset of 8 draws
            // ticks 4 long.
            var offsetHalf = edgingRenderSettings.EdgingOffset / 2;
           
            // Arguments arrive by position: the third parameter of each side routine receives
            // offsetHalf (tick length), and the fourth receives the thickness-based value (start
            // gap and step).
            this.RenderEdging_Left(panel, edgingRenderSettings.EdgingRenderLine, offsetHalf, edgingThicknessOffset, edgingRenderSettings.EdgingDashPatterns);
            this.RenderEdging_Right(panel, edgingRenderSettings.EdgingRenderLine, offsetHalf, edgingThicknessOffset, edgingRenderSettings.EdgingDashPatterns);
            this.RenderEdging_Top(panel, edgingRenderSettings.EdgingRenderLine, offsetHalf, edgingThicknessOffset, edgingRenderSettings.EdgingDashPatterns);
            this.RenderEdging_Bottom(panel, edgingRenderSettings.EdgingRenderLine, offsetHalf, edgingThicknessOffset, edgingRenderSettings.EdgingDashPatterns);

        }

        #endregion
        /// <summary>
        /// Bottom side: ticks run from y = Top + Height up by the tick length, stepping along x and
        /// using the Width2 material's dashes.
        /// </summary>
        private void RenderEdging_Bottom(IOptimizedPanel panel, IRenderLine edgingRenderLine, double edgingThicknessOffset, double offset, IEdgingDashPatterns dashPatterns)
        {            
            // Negative because this side's inward direction is toward smaller y; it also ends the
            // loop half a line thickness before the right corner.
            double perpendicular = -edgingRenderLine.LineThickness * 0.5 * this.baseRenderer.OptimizationRenderSettings.LineThicknessScale;

            double x = panel.Position.Left + offset;
            double y = panel.Position.Top + panel.Position.Height;

            double xx = x;
            double yy = panel.Position.Top + panel.Position.Height - edgingThicknessOffset;           
            // When the dictionary-backed EdgingDashPatterns is used, a uid with no pattern throws
            // KeyNotFoundException here.
            var dashes = dashPatterns[panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid].Dashes;  
            // A do-while always draws at least one tick, even on a side shorter than the step.
            do
            {               
                this.baseRenderer.DrawDashLine(new RenderPoint(x, y), new RenderPoint(xx, yy), new RenderPoint(0, perpendicular), edgingRenderLine, dashes, RenderLinePlacement.Inside, true);
                x += offset;
                xx = x;
            } while ( x < panel.Position.Left + panel.Position.Width + perpendicular);

        }
        /// <summary>
        /// Top side: ticks go down from y = Top, stepping along x, with the Width1 material's
        /// dashes; the loop stops half a line thickness short of the right edge.
        /// </summary>
        private void RenderEdging_Top(IOptimizedPanel panel, IRenderLine edgingRenderLine, double edgingThicknessOffset, double offset, IEdgingDashPatterns dashPatterns)
        {            
            double perpendicular = edgingRenderLine.LineThickness * 0.5 * this.baseRenderer.OptimizationRenderSettings.LineThicknessScale;

            double x = panel.Position.Left + offset;
            double y = panel.Position.Top;

            double xx = x;
            double yy = panel.Position.Top + edgingThicknessOffset;
         
            var dashes = dashPatterns[panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid].Dashes;  
            do
            {
                this.baseRenderer.DrawDashLine(new RenderPoint(x, y), new RenderPoint(xx, yy), new RenderPoint(0, perpendicular), edgingRenderLine, dashes, RenderLinePlacement.Inside, true);
                x += offset;
                xx = x;                              
            } while (x < panel.Position.Left + panel.Position.Width - perpendicular);          

        }
        /// <summary>
        /// Right side: ticks go left from x = Left + Width, stepping along y, using Length2 dashes;
        /// the negative perpendicular points inward and ends the loop just above Bottom.
        /// </summary>
        private void RenderEdging_Right(IOptimizedPanel panel, IRenderLine edgingRenderLine, double edgingThicknessOffset, double offset, IEdgingDashPatterns dashPatterns)
        {            
            double perpendicular = -edgingRenderLine.LineThickness * 0.5 * this.baseRenderer.OptimizationRenderSettings.LineThicknessScale;

            double x = panel.Position.Left + panel.Position.Width;
            double y = panel.Position.Top + offset;

            double xx = panel.Position.Left + panel.Position.Width - edgingThicknessOffset;
            double yy = y;
            var dashes = dashPatterns[panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid].Dashes;    
            do
            {
                this.baseRenderer.DrawDashLine(new RenderPoint(x, y), new RenderPoint(xx, yy), new RenderPoint(perpendicular, 0), edgingRenderLine, dashes, RenderLinePlacement.Inside, true);
                y += offset;
                yy = y;                
            } while (y < panel.Position.Bottom + perpendicular);
        }
        /// <summary>
        /// Left side: ticks go right from x = Left, stepping down from Top plus one step, using
        /// Length1 dashes.
        /// </summary>
        private void RenderEdging_Left(IOptimizedPanel panel, IRenderLine edgingRenderLine, double edgingThicknessOffset, double offset, IEdgingDashPatterns dashPatterns)
        {
            
                // Positive here, since inward on the left side is toward larger x; e.g. thickness
                // 1 and scale 1 give 0.5.
                double perpendicular = edgingRenderLine.LineThickness * 0.5 * this.baseRenderer.OptimizationRenderSettings.LineThicknessScale;
               
                double x = panel.Position.Left;
                double y = panel.Position.Top + offset;
              
                double xx = panel.Position.Left + edgingThicknessOffset;
                double yy = y;
                
                var dashes = dashPatterns[panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid].Dashes;                  
                // With a step of 10 on a panel 35 high at Top 0, ticks fall at y = 10, 20, 30; y =
                // 40 fails the test against 35 - 0.5, ending the loop.
                do
                {                    
                    this.baseRenderer.DrawDashLine(new RenderPoint(x, y), new RenderPoint(xx, yy), new RenderPoint(perpendicular, 0), edgingRenderLine, dashes, RenderLinePlacement.Inside, true);
                    y += offset;
                    yy = y;                    
                }while (y < panel.Position.Top + panel.Position.Height - perpendicular  );             
        }              
    }
}
