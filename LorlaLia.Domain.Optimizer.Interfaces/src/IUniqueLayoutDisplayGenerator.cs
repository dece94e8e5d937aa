/*
 * Builds display text for one unique sheet layout, measured against all unique layouts, in a full,
 * simple or indexed form.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IUniqueLayoutDisplayGenerator
	{
		string Generate(
			IUniqueOptimizedSheets allUniqueOptimizedSheets,
			IUniqueOptimizedSheet uniqueOptimizedSheet
			);

		string GenerateSimple(
			IUniqueOptimizedSheets allUniqueOptimizedSheets,
			IUniqueOptimizedSheet uniqueOptimizedSheet
			);

		/// <summary>
		/// In the indexed form, the index arrives as a string the caller has already formatted.
		/// </summary>
		string Generate(
			IUniqueOptimizedSheets allUniqueOptimizedSheets,
			IUniqueOptimizedSheet uniqueOptimizedSheet,
			string currentIndex
			);
	}
}
