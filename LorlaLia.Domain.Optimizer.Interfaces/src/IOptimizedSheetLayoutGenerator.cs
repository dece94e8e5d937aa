/*
 * Renders an optimized sheet's layout as a string.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizedSheetLayoutGenerator
	{
		string Generate(IOptimizedSheet optimizedSheet);
	}
}
