/*
 * Holds the fixed set of values shown at the top of a hardware report: one heading string plus
 * eight report header items covering the client, the job and a hardware total. Every value is
 * passed in once through the constructor and is then only readable through get-only properties, so
 * an instance cannot change after it is built. No value is checked or transformed on the way in or
 * out.
 */
namespace LorlaLia.Reports.HardwareReport
{
    /// <summary>
    /// Each property returns exactly the reference stored by the constructor, so two reads of the
    /// same property always give the same object.
    /// </summary>
    public class HeaderData
    {
        /// <summary>
        /// The heading is a plain string, while every other field is a ReportHeaderItem.
        /// </summary>
        private readonly string reportHeading;
        private readonly LorlaLia.Report.ReportHeaderItem clientName;
        private readonly LorlaLia.Report.ReportHeaderItem clientPhoneNumber;
        private readonly LorlaLia.Report.ReportHeaderItem clientFaxNumber;
        private readonly LorlaLia.Report.ReportHeaderItem clientAddress;
        private readonly LorlaLia.Report.ReportHeaderItem jobReference;
        private readonly LorlaLia.Report.ReportHeaderItem jobQuoteNumber;
        private readonly LorlaLia.Report.ReportHeaderItem jobDateRequired;
        private readonly LorlaLia.Report.ReportHeaderItem totalHardwareCount;

        /// <summary>
        /// Parameter order matters to callers because all eight item parameters share one type, so
        /// swapping two arguments compiles but puts a value under the wrong property. Nulls are not
        /// rejected and are stored as given.
        /// </summary>
        public HeaderData(string reportHeading, LorlaLia.Report.ReportHeaderItem clientName, LorlaLia.Report.ReportHeaderItem clientPhoneNumber, LorlaLia.Report.ReportHeaderItem clientFaxNumber, LorlaLia.Report.ReportHeaderItem clientAddress, LorlaLia.Report.ReportHeaderItem jobReference, LorlaLia.Report.ReportHeaderItem jobQuoteNumber, LorlaLia.Report.ReportHeaderItem jobDateRequired, LorlaLia.Report.ReportHeaderItem totalHardwareCount)
        {
            this.clientName = clientName;
            this.clientPhoneNumber = clientPhoneNumber;
            this.clientFaxNumber = clientFaxNumber;
            this.clientAddress = clientAddress;
            this.jobReference = jobReference;
            this.jobQuoteNumber = jobQuoteNumber;
            this.jobDateRequired = jobDateRequired;
            this.totalHardwareCount = totalHardwareCount;
            // The heading is assigned last although it is the first parameter; each field is
            // independent, so the assignment order has no effect.
            this.reportHeading = reportHeading;
        }

        /// <summary>
        /// Returns the heading string as given, including null or empty.
        /// </summary>
        public string ReportHeading
        {
            get
            {
                return this.reportHeading;
            }
        }

        public LorlaLia.Report.ReportHeaderItem ClientName
        {
            get
            {
                return this.clientName;
            }
        }

        public LorlaLia.Report.ReportHeaderItem ClientPhoneNumber
        {
            get
            {
                return this.clientPhoneNumber;
            }
        }

        public LorlaLia.Report.ReportHeaderItem ClientFaxNumber
        {
            get
            {
                return this.clientFaxNumber;
            }
        }

        public LorlaLia.Report.ReportHeaderItem ClientAddress
        {
            get
            {
                return this.clientAddress;
            }
        }

        public LorlaLia.Report.ReportHeaderItem JobReference
        {
            get
            {
                return this.jobReference;
            }
        }

        public LorlaLia.Report.ReportHeaderItem JobQuoteNumber
        {
            get
            {
                return this.jobQuoteNumber;
            }
        }

        public LorlaLia.Report.ReportHeaderItem JobDateRequired
        {
            get
            {
                return this.jobDateRequired;
            }
        }

        /// <summary>
        /// This is a header item like the others, not a number, so any count it carries is whatever
        /// that item holds.
        /// </summary>
        public LorlaLia.Report.ReportHeaderItem TotalHardwareCount
        {
            get
            {
                return this.totalHardwareCount;
            }
        }
    }
}
