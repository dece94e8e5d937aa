/*
 * Read-only view of a finished job run, bundling the per-material optimizer output with the usage
 * statistics, materials, unique sheet layouts, items and charges for that job.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Optimize.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IProcessedJobResultsHolder
	{
		IUsageStatistics UsageStatistics { get; }
		IOptimizerResultsForMaterials OptimizationsPerMaterial { get; }
		IProcessedJobUsedMaterials UsedMaterials { get; }
		IUniqueOptimizedSheets UniqueOptimizedSheets { get; }
		IEnumerable<IGeneratedItem> AllGeneratedItems { get; }
		IProcessedJobResultsCharges Charges { get; }

		/// <summary>
		/// These flags report whether every piece was placed and every generated item was
		/// recognized.
		/// </summary>
		bool AllPiecesWerePlaced { get; }
		bool AllGeneratedItemsAreRecognized { get; }
	}
}
