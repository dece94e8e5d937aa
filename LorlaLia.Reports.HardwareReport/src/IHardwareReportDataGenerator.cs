/*
 * Declares a contract that supplies a report's header data and its main table rows.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.HardwareReport
{
    using System.Collections.Generic;

    public interface IHardwareReportDataGenerator
    {
        IEnumerable<MainTableRow> GetMainTableRows();
        HeaderData GetHeaderData();
    }
}
