/*
 * Builds the set of sub-sheet sizes for one material from the pieces that must be cut from it.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizeSubSizes
	{
		ISheetSizes CreateSubsheetSizesForMaterial(
			ISheetMaterial sheetMaterial,
			IOptimizationInputPieces inputPiecesForMaterial);
	}
}
