/*
 * Runs the optimizer on one material's input pieces, with the sheet material and its sheet sizing
 * passed alongside.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizePiecesRunner
	{
		/// <summary>
		/// This overload optimizes against one fixed sheet size.
		/// </summary>
		IOptimizerResultsForMaterial RunOptimizationOnPiecesForMaterial(
			IOptimizationInputPieces inputPiecesForMaterial,
			ISheetSize sheetSizeForMaterial,
			ISheetMaterial sheetMaterial
			);

		/// <summary>
		/// This overload gives the optimizer a set of sheet sizes to choose from.
		/// </summary>
		IOptimizerResultsForMaterial RunOptimizationOnPiecesForMaterial(
			IOptimizationInputPieces inputPiecesForMaterial,
			ISheetSizes sheetSizesForMaterial,
			ISheetMaterial sheetMaterial
			);
	}
}
