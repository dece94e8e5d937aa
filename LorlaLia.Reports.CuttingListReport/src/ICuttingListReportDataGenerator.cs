/*
 * Declares the contract for building cutting list report data: aggregated main-table rows and
 * header data, both computed with the processed job results.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Reports.CuttingListReport
{
	public interface ICuttingListReportDataGenerator
	{
		/// <summary>
		/// Turns optimized panels into aggregated rows for the report's main table.
		/// </summary>
		AggregatedCuttingListReportRowItemCollection GetMainTableRows(IEnumerable<IOptimizedPanel> jobOptimizedInputItems, IProcessedJobResultsHolder processedJobResultsHolder);

		/// <summary>
		/// Builds the report header from the job.
		/// </summary>
		HeaderData GetHeaderData(IJob job, IProcessedJobResultsHolder processedJobResultsHolder);
	}
}
