/*
 * Returns the report types that are currently available.
 */
using System.Collections.Generic;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportCategories
    {
        IEnumerable<IReportType> GetAvailableReports();
    }
}
