/*
 * Holds the terms text for quotes and for invoices, each paired with its own switch that enables
 * it.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    public interface ISettingsTermsAndConditions
    {
        bool EnableQuoteTermsAndConditions { get; set; }

        string QuoteTermsAndConditions { get; set; }

        bool EnableInvoiceTermsAndConditions { get; set; }

        string InvoiceTermsAndConditions { get; set; }
    }
}
