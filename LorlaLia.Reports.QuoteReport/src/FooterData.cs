namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// The quote's footer: the closing text, the date, and the banking and totals sections.
    /// </summary>
    public class FooterData
    {
        public FooterData(string footerText, string currentDate, BankingSectionData bankingSectionData, TotalsSectionData totalsSectionData)
        {
            FooterText = footerText;
            CurrentDate = currentDate;
            BankingSectionData = bankingSectionData;
            TotalsSectionData = totalsSectionData;
        }

        public string FooterText { get; }
        public string CurrentDate { get; }
        public BankingSectionData BankingSectionData { get; }
        public TotalsSectionData TotalsSectionData { get; }
    }
}
