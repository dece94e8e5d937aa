using LorlaLia.Report;

namespace LorlaLia.Reports.CuttingListReport
{
    /// <summary>
    /// The cutting list's title and its ten header entries, in the order the header table lays
    /// them out: two to a row.
    /// </summary>
    public class HeaderData
    {
        public HeaderData(string optimizationName, ReportHeaderItem section1, ReportHeaderItem section2, ReportHeaderItem section3,
            ReportHeaderItem section4, ReportHeaderItem section5, ReportHeaderItem section6, ReportHeaderItem section7,
            ReportHeaderItem section8, ReportHeaderItem section9, ReportHeaderItem section10)
        {
            OptimizationName = optimizationName;
            Section1 = section1;
            Section2 = section2;
            Section3 = section3;
            Section4 = section4;
            Section5 = section5;
            Section6 = section6;
            Section7 = section7;
            Section8 = section8;
            Section9 = section9;
            Section10 = section10;
        }

        public string OptimizationName { get; }
        public ReportHeaderItem Section1 { get; }
        public ReportHeaderItem Section2 { get; }
        public ReportHeaderItem Section3 { get; }
        public ReportHeaderItem Section4 { get; }
        public ReportHeaderItem Section5 { get; }
        public ReportHeaderItem Section6 { get; }
        public ReportHeaderItem Section7 { get; }
        public ReportHeaderItem Section8 { get; }
        public ReportHeaderItem Section9 { get; }
        public ReportHeaderItem Section10 { get; }
    }
}
