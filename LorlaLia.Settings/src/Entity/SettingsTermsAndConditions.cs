/*
 * Pairs an enable switch with a text for quotes and another pair for invoices. Nothing here ties a
 * switch to its text, so a switch can be true while its text is still null or empty. All four
 * values start as false or null until set.
 */
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Entity
{
    public class SettingsTermsAndConditions : ISettingsTermsAndConditions
    {
        /// <summary>
        /// Gets or sets a value indicating whether [enable quote terms and conditions].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable quote terms and conditions]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableQuoteTermsAndConditions { get; set; }
        /// <summary>
        /// Gets or sets the quote terms and conditions.
        /// </summary>
        /// <value>
        /// The quote terms and conditions.
        /// </value>
        public string QuoteTermsAndConditions { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [enable invoice terms and conditions].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable invoice terms and conditions]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableInvoiceTermsAndConditions { get; set; }
        /// <summary>
        /// Gets or sets the invoice terms and conditions.
        /// </summary>
        /// <value>
        /// The invoice terms and conditions.
        /// </value>
        public string InvoiceTermsAndConditions { get; set; }
    }
}
