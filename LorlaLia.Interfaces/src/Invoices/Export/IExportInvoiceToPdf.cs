/*
 * Contract that takes summarised resource results plus a total excluding tax, already computed by
 * the caller, and prints an invoice.
 */
using System;
using System.Collections.Generic;
using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Interfaces.Invoices.Export
{
    public interface IExportInvoiceToPdf
    {
        void ResourcesPrintInvoice(IEnumerable<IResultsSummaryItem> resourceResults, Decimal totalExclTax);
    }
}
