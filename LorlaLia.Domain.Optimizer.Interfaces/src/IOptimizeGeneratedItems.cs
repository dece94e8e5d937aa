/*
 * The whole-job step: generated items go in and a processed job results holder comes out.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizeGeneratedItems
	{
		IProcessedJobResultsHolder OptimizeInputPieces(IGeneratedItems generatedItems);
	}
}
