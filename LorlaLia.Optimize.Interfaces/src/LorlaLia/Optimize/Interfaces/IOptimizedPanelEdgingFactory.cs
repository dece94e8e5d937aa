namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// Individual panel edging factory
    /// </summary>
    public interface IOptimizedPanelEdgingFactory
    {
        /// <summary>
        /// Allows for the creation of the final panel edging 
        /// </summary>
        /// <param name="inputPieceEdging">The inputs from the</param>
        /// <param name="isRotated">From the NoFitError object</param>
        IOptimizedPanelEdging Create(IOptimizationInputPieceEdging inputPieceEdging, bool isRotated);
    }
}
