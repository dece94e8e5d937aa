/*
 * Builds a count-of-total text for one unique layout, measured against the full set of unique
 * layouts.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueLayoutCountOfTotalDisplayGenerator
	{
		string Generate(
			IUniqueOptimizedSheets allUniqueOptimizedSheets,
			IUniqueOptimizedSheet uniqueOptimizedSheet
			);

		/// <summary>
		/// This overload also takes the current index, already formatted as a string by the caller.
		/// </summary>
		string Generate(
			IUniqueOptimizedSheets allUniqueOptimizedSheets,
			IUniqueOptimizedSheet uniqueOptimizedSheet,
			string currentIndex
			);
	}
}
