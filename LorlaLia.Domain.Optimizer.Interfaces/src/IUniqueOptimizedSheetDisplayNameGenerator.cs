/*
 * Builds a display name for one unique optimized sheet.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueOptimizedSheetDisplayNameGenerator
	{
		string Generate(IUniqueOptimizedSheet optimizedSheet);
	}
}
