using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// The two ends of a line; both are copies, so adjusting the grid leaves the caller's points alone.
    /// </summary>
    public class RenderGrid : IRenderGrid
    {
        private readonly RenderPoint _start;
        private readonly RenderPoint _end;

        public RenderGrid(IRenderPoint start, IRenderPoint end)
        {
            _start = new RenderPoint(start);
            _end = new RenderPoint(end);
        }

        public RenderGrid(IRenderGrid grid)
            : this(grid.Start, grid.End)
        {
        }

        public RenderGrid(double startX, double startY, double endX, double endY)
            : this(new RenderPoint(startX, startY), new RenderPoint(endX, endY))
        {
        }

        public IRenderPoint Start
        {
            get { return _start; }
        }

        public IRenderPoint End
        {
            get { return _end; }
        }

        /// <summary>
        /// Adds the value to both coordinates of both ends.
        /// </summary>
        public void UniformAdjust(double value)
        {
            var adjustment = new RenderPoint(value, value);
            _start.UniformAddition(adjustment);
            _end.UniformAddition(adjustment);
        }
    }
}
