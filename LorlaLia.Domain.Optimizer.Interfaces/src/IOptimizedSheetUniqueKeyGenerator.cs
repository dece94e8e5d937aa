/*
 * Produces a string key for one optimized sheet.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizedSheetUniqueKeyGenerator
	{
		string Generate(IOptimizedSheet optimizedSheet);
	}
}
