/*
 * Converts a grid line to screen coordinates by passing both endpoints through the injected point
 * normalizer, then shifting the result so a stroke of the given thickness falls inside, outside or
 * on the line, as the settings' LinePlacement says. Inside placement moves the coordinates by half
 * the thickness, with extra per-orientation corrections. Outside placement applies a negative
 * uniform adjustment. Middle placement, and any other value, returns the normalized line
 * unchanged.
 */
using LorlaLia.Measurements.Numbers;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.General
{
    public class NormalizeLineForRendering : INormalizeLineForRendering
    {
        private readonly INormalizePointForRendering _normalizePointForRendering;

        public NormalizeLineForRendering(INormalizePointForRendering normalizePointForRendering)
        {
            _normalizePointForRendering = normalizePointForRendering;
        }

        public IRenderGrid Normalize(IRenderGrid grid, IRenderPoint offset, double lineThickness,
            IOptimizationRenderSettings optimizationRender)
        {
            var start = _normalizePointForRendering.Normalize(grid.Start, offset, optimizationRender);
            var end = _normalizePointForRendering.Normalize(grid.End, offset, optimizationRender);
            var newRenderGrid = new RenderGrid(start, end);
            // Half the stroke thickness is the unit of shift for every placement; a thickness of 4
            // gives 2.
            var ct = lineThickness/2;
            if (optimizationRender.LinePlacement == RenderLinePlacement.Inside)
            {
                return LinePlacementInSide(grid, lineThickness, optimizationRender, newRenderGrid, ct);
            }
            if (optimizationRender.LinePlacement == RenderLinePlacement.Outside)
            {
                return LinePlacementOutSide(newRenderGrid, ct);
            }

            if (optimizationRender.LinePlacement == RenderLinePlacement.Middle)
            {
                return new RenderGrid(newRenderGrid);
            }
            return new RenderGrid(newRenderGrid);
        }

        private IRenderGrid LinePlacementOutSide(IRenderGrid grid, double ct)
        {
            // The grid here is the one Normalize just built from the normalized endpoints, so the
            // caller's grid is never modified.
            grid.UniformAdjust(ct*-1); //OUTSIDE is INSIDE BUT -ve THICKNESS!
            return new RenderGrid(grid.Start, grid.End);
        }

        /// <summary>
        /// The cutout is the original model-space grid. It is only used to detect vertical lines
        /// (equal X) and horizontal lines (equal Y). All shifting is applied to the normalized
        /// grid.
        /// </summary>
        private IRenderGrid LinePlacementInSide(IRenderGrid cutout, double lineThickness,
            IOptimizationRenderSettings optimizationRendering, IRenderGrid grid, double ct)
        {
            // Both endpoints first move by +ct on each axis; for example, start (10,20) with ct 2
            // becomes (12,22).
            var x1 = grid.Start.X + ct;
            var y1 = grid.Start.Y + ct;
            var x2 = grid.End.X + ct;
            var y2 = grid.End.Y + ct;
            if (optimizationRendering.Orientation == RenderOrientation.Horizontal)
            {
                // Subtracting the full thickness after adding ct gives a net Y shift of -ct for
                // both ends; continuing the example, 22 - 4 = 18.
                y1 = y1 - lineThickness;
                y2 = y2 - lineThickness;
                // Only the start X is pulled back, to its unshifted value, while the end X keeps
                // the +ct shift.
                if ((cutout.Start.X - cutout.End.X).IsAboutZero())
                {
                    x1 = x1 - ct;
                }
                if ((cutout.Start.Y - cutout.End.Y).IsAboutZero())
                {
                    y1 = y1 + ct;
                }
            }
            else
            {
                // In vertical orientation Y keeps its +ct shift, and these cases pull back only
                // the start coordinate.
                if ((cutout.Start.X - cutout.End.X).IsAboutZero())
                {
                    y1 = y1 - ct;
                }
                if ((cutout.Start.Y - cutout.End.Y).IsAboutZero())
                {
                    x1 = x1 - ct;
                }
            }
            return new RenderGrid(x1, y1, x2, y2);
        }
    }
}
