/*
 * Builds an occurrences text for one unique sheet layout.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueLayoutOccurancesDisplayGenerator
	{
		string Generate(IUniqueOptimizedSheet uniqueOptimizedSheet);
	}
}
