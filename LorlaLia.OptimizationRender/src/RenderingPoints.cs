/*
 * Pairs a start and end render point, both set once by the constructor and read-only from outside.
 */
namespace LorlaLia.OptimizationRender
{
    using Interfaces;

    public class RenderingPoints
    {
        public RenderingPoints(IRenderPoint start, IRenderPoint end)
        {
            this.Start = start;
            this.End = end;
        }

        public IRenderPoint Start { get; private set; }

        public IRenderPoint End { get; private set; }
    }
}
