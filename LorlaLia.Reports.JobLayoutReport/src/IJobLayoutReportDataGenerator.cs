using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
namespace LorlaLia.Reports.JobLayoutReport
{
    /// <summary>
    /// Contract for building the data behind a printable job layout report. The header is built
    /// from a job together with its current sheet layout. Each cutting list table covers only one
    /// material on one optimised sheet, so a sheet with several materials needs several calls.
    /// </summary>
    public interface IJobLayoutReportDataGenerator
    {
        /// <summary>
        /// gets the report header data for the Job
        /// </summary>
        /// <param name="job"> the client job</param>
        /// <returns> the header data for the job report </returns>
        HeaderData GetHeaderData(IJob job, IUniqueOptimizedSheet currentLayout, IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator);

        /// <summary>
        /// gets the cutting List table for the given layout data
        /// </summary>
        /// <param name="sheet">the layout data</param>
        /// <param name="materialUid">the material for the cutting list</param>
        /// <returns> the cutting list table for the layout of the material</returns>
        CuttingListTable GetCuttingListTable(IUniqueOptimizedSheet sheet, string materialUid, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral);
    }
}
