/*
 * Builds a count text for one unique sheet layout, given all unique layouts of the job.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueLayoutCountDisplayGenerator
	{
		string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet);
	}
}
