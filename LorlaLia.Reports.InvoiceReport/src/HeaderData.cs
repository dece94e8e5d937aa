namespace LorlaLia.Reports.InvoiceReport
{
    /// <summary>
    /// The texts of the invoice's information block, in the order the block shows them: the heading,
    /// four rows of three lines, then the last line.
    /// </summary>
    public class HeaderData
    {
        public HeaderData(string invoiceNumber, string companyName, string companyStreetAndNumber, string companyBillingAddress,
            string companyNipNumber, string companyNipNumberLabel, string taxIdNumber, string companyPhone, string placeDateOfSale,
            string buyerAddressPhone, string companyFax, string supplier, string accountNumber, string dateOfDelivery)
        {
            InvoiceNumber = invoiceNumber;
            CompanyName = companyName;
            CompanyStreetAndNumber = companyStreetAndNumber;
            CompanyBillingAddress = companyBillingAddress;
            CompanyNipNumber = companyNipNumber;
            CompanyNipNumberLabel = companyNipNumberLabel;
            TaxIdNumber = taxIdNumber;
            CompanyPhone = companyPhone;
            PlaceDateOfSale = placeDateOfSale;
            BuyerAddressPhone = buyerAddressPhone;
            CompanyFax = companyFax;
            Supplier = supplier;
            AccountNumber = accountNumber;
            DateOfDelivery = dateOfDelivery;
        }

        public string InvoiceNumber { get; }
        public string CompanyName { get; }
        public string CompanyStreetAndNumber { get; }
        public string CompanyBillingAddress { get; }
        public string CompanyNipNumber { get; }
        public string CompanyNipNumberLabel { get; }
        public string TaxIdNumber { get; }
        public string CompanyPhone { get; }
        public string PlaceDateOfSale { get; }
        public string BuyerAddressPhone { get; }
        public string CompanyFax { get; }
        public string Supplier { get; }
        public string AccountNumber { get; }
        public string DateOfDelivery { get; }
    }
}
