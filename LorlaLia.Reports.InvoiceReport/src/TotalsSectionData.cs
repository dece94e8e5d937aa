namespace LorlaLia.Reports.InvoiceReport
{
    /// <summary>
    /// The titles and amounts of the invoice's totals: the total, the two taxes and the price
    /// without taxes.
    /// </summary>
    public class TotalsSectionData
    {
        private readonly string _summaryPriceLabel;
        private readonly string _summaryPrice;
        private readonly string _taxCalculatedLabel;
        private readonly string _taxCalculatedValue;
        private readonly string _taxValue;
        private readonly string _secondTaxValue;
        private readonly string _taxLabel;
        private readonly string _secondTaxLabel;

        public TotalsSectionData(string summaryPriceLabel, string summaryPrice, string taxCalculatedLabel, string taxCalculatedValue,
            string taxValue, string secondTaxValue, string taxLabel, string secondTaxLabel)
        {
            _summaryPriceLabel = summaryPriceLabel;
            _summaryPrice = summaryPrice;
            _taxCalculatedLabel = taxCalculatedLabel;
            _taxCalculatedValue = taxCalculatedValue;
            _taxValue = taxValue;
            _secondTaxValue = secondTaxValue;
            _taxLabel = taxLabel;
            _secondTaxLabel = secondTaxLabel;
        }

        public string GetTotalPcs() => _summaryPriceLabel;
        public string GetCubeMetersAmount() => _summaryPrice;
        public string GetTotalWeight() => _taxLabel;
        public string GetTotalLabel() => _taxValue;
        public string GetTotalAmount() => _secondTaxLabel;
        public string GetPallets() => _secondTaxValue;
        public string GetTotalPackageLabel() => _taxCalculatedLabel;
        public string GetPackageQuantity() => _taxCalculatedValue;
    }
}
