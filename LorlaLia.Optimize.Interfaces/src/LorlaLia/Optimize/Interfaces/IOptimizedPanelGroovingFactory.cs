using System.Collections.Generic;

namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// Factory to convert the input information into the final display or 
    /// </summary>
    public interface IOptimizedPanelGroovingFactory
    {
        /// <summary>
        /// Creates the final panel grooving to be displayed, to be cut or give to any piece of grooving optimization software
        /// </summary>
        /// <param name="panelWidth">Formatted display value</param>
        /// <param name="panelLength">Formatted display value</param>
        /// <param name="inputPieceGrooving">Simplified grooving object</param>
        /// <param name="isRotated">From the NoFitError object</param>
        IOptimizedPanelGrooving Create(string panelWidth, string panelLength, IOptimizationInputPieceGrooving inputPieceGrooving, bool isRotated);
        /// <summary>
        /// Creates a simple version of the grooving for displaying as a preview inside Cut List Manager
        /// </summary>
        IOptimizedPanelGrooving CreateForPreview(double panelWidth, double panelLength, IOptimizationInputPieceGrooving inputPieceGrooving, bool isRotated);
    }
}
