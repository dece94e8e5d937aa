namespace LorlaLia.OptimizationRender.Interfaces
{
    /// <summary>
    /// Contains two points for a line.
    /// </summary>
    public interface IRenderGrid
    {
        /// <summary>
        /// Contains the start coordinates.
        /// </summary>
        IRenderPoint Start { get; }

        /// <summary>
        /// Contains the end coordinates.
        /// </summary>
        IRenderPoint End { get; }
        
        /// <param name="value">The value to adjust with.</param>
        void UniformAdjust(double value);
    }
}
