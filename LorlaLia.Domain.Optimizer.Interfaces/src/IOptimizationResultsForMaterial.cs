/*
 * Optimizes one sheet material, picked by its uid, out of a whole job's input pieces.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizationResultsForMaterial
	{
		IOptimizerResultsForMaterial OptimizatMaterialWithSubSizesUsedInGeneratedItems(IOptimizationInputPieces inputPiecesForJob, string sheetMaterialUid);
	}
}
