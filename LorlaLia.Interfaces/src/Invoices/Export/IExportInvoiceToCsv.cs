/*
 * Implementations export a sequence of results summary items as CSV and return nothing.
 */
using System.Collections.Generic;

using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Interfaces.Invoices.Export
{
    public interface IExportInvoiceToCsv
    {
        void ResourcesExportCsv(IEnumerable<IResultsSummaryItem> resourceResults);
    }
}
