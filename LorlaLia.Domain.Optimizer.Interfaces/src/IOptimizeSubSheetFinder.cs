/*
 * Chooses sheet sizes for a material by looking at the pieces to be cut from it, either one best
 * size or a sequence of sizes.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizeSubSheetFinder
	{
		ISheetSize DetermineBestSheetSizeForMaterial(
			ISheetMaterial sheetMaterial,
			IOptimizationInputPieces inputPiecesForMaterial
			);

		IEnumerable<ISheetSize> DetermineSheetSizesForMaterial(
			ISheetMaterial sheetMaterial,
			IOptimizationInputPieces inputPiecesForMaterial
			);
	}
}
