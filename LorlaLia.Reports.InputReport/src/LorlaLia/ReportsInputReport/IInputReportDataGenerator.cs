/*
 * Defines how an input report gets its data: table data from the job input items, and header data
 * from a job and an item count.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.ReportsInputReport
{
    public interface IInputReportDataGenerator
    {
        IEnumerable<TableData> GetDataForTables(IEnumerable<IJobInputItem> jobInputItemsToOptimize);
        HeaderData GetHeaderData(IJob job, int totalItems);
    }
}
