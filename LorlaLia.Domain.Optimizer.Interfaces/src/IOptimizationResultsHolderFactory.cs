/*
 * Builds the job results holder, either blank or from generated items, per-material results and a
 * caller-supplied placed flag.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizationResultsHolderFactory
	{
		IProcessedJobResultsHolder CreateBlank();
		IProcessedJobResultsHolder Create(IGeneratedItems generatedItems, IOptimizerResultsForMaterials optimizerResultsForMaterials, bool allPiecesWerePlaced);
	}
}
