/*
 * Shows the localized CanNotOpenReport error through the injected notification dialog whenever
 * anything inside the print method's try block throws, so the exception stops here and the caller
 * gets no failure signal.
 */
namespace LorlaLia.Invoice.Export
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using LorlaLia.Domain.SummarizedResults.Interfaces;
    using LorlaLia.Infrastrucutre.Xaml.Interfaces;
    using LorlaLia.Interfaces.Invoices.Export;
    using LorlaLia.Languages.Properties;

    public class ExportInvoiceToPdf : IExportInvoiceToPdf
    {
        private readonly INotificationDialog notificationDialog;

        public ExportInvoiceToPdf(INotificationDialog notificationDialog)
        {
            this.notificationDialog = notificationDialog;
        }

        public void ResourcesPrintInvoice(IEnumerable<IResultsSummaryItem> resourceResults, decimal totalExclTax)
        {
            try
            {
            }
            catch (Exception)
            {
                // Catching the base Exception type means every failure in the try block maps to
                // this one message.
                this.notificationDialog.ShowError(Resources.CanNotOpenReport);
            }
        }
    }
}
