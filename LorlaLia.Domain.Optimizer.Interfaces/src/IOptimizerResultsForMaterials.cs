/*
 * Enumerable collection of per-material optimizer results, filled through Add and emptied through
 * Clear.
 */
using LorlaLia.Optimize.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizerResultsForMaterials : IEnumerable<IOptimizerResultsForMaterial>
	{
		void Add(IOptimizerResultsForMaterial optimizerResultsForMaterial);
		void Clear();
	}
}
