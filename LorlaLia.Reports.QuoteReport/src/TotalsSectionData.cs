namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// The titles and amounts of the quote's totals: subtotal, balance, and the two tax rows.
    /// </summary>
    public class TotalsSectionData
    {
        public TotalsSectionData(string subTotalTitle, string subTotalAmount, string balanceTitle, string balanceAmount,
                                 string taxAmount, string totalAmount, string taxTitle, string totalTitle)
        {
            SubTotalTitle = subTotalTitle;
            SubTotalAmount = subTotalAmount;
            BalanceTitle = balanceTitle;
            BalanceAmount = balanceAmount;
            TaxAmount = taxAmount;
            TotalAmount = totalAmount;
            TaxTitle = taxTitle;
            TotalTitle = totalTitle;
        }

        public string SubTotalTitle { get; }
        public string SubTotalAmount { get; }
        public string BalanceTitle { get; }
        public string BalanceAmount { get; }
        public string TaxAmount { get; }
        public string TotalAmount { get; }
        public string TaxTitle { get; }
        public string TotalTitle { get; }
    }
}
