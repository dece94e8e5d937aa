namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// Individual panel holes factory
    /// </summary>
    public interface IOptimizedPanelHolesFactory
    {
        /// <summary>
        /// Allows for the creation of the final panel holes
        /// </summary>
        /// <param name="inputPieceHoles">The inputs from the factor</param>
        /// <param name="isRotated">From the NoFitError object</param>
        IOptimizedPanelHoles Create(IOptimizationInputPieceHoles inputPieceHoles, bool isRotated);
        /// <summary>
        /// When working in Cut List Manager, we want to be able to preview a piece
        /// </summary>
        IOptimizedPanelHoles CreateForPreview(double panelWidth, double panelLength, IOptimizationInputPieceHoles inputPieceHoles, bool isRotated);
    }
}
