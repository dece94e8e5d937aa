/*
 * Immutable holder for an input report's heading text and its eight labelled header items, filled
 * in one constructor call and read through get-only properties. Nothing is checked here, so null
 * items pass straight through to whoever reads them.
 */
using LorlaLia.Report;

namespace LorlaLia.ReportsInputReport {
    public class HeaderData {
        public HeaderData(string reportHeading, ReportHeaderItem clientName, ReportHeaderItem phoneNumber, ReportHeaderItem faxNumber,
            ReportHeaderItem address, ReportHeaderItem jobReference, ReportHeaderItem quoteNumber, ReportHeaderItem quantity, ReportHeaderItem dateRequired) {
            ReportHeading = reportHeading;
            ClientName = clientName;
            PhoneNumber = phoneNumber;
            FaxNumber = faxNumber;
            Address = address;
            JobReference = jobReference;
            QuoteNumber = quoteNumber;
            Quantity = quantity;
            DateRequired = dateRequired;
        }

        /// <summary>
        /// Plain text rather than a label and value pair; the generator builds it from the report
        /// title and, when the job has one, the quote number.
        /// </summary>
        public string ReportHeading { get; }
        public ReportHeaderItem ClientName { get; }
        public ReportHeaderItem PhoneNumber { get; }
        public ReportHeaderItem FaxNumber { get; }
        public ReportHeaderItem Address { get; }
        public ReportHeaderItem JobReference { get; }
        public ReportHeaderItem QuoteNumber { get; }
        public ReportHeaderItem Quantity { get; }
        public ReportHeaderItem DateRequired { get; }
    }
}
