/*
 * Creates a new unique optimized sheets collection and takes no arguments.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueOptimizedSheetsFactory
	{
		IUniqueOptimizedSheets Create();
	}
}
