namespace LorlaLia.Reports.InvoiceReport
{
    /// <summary>
    /// The company's bank details printed on the invoice, in the order the invoice shows them.
    /// </summary>
    public class BankingSectionData
    {
        private readonly string _bankName;
        private readonly string _bankSwiftCode;
        private readonly string _bankIbanNumber;
        private readonly string _bankAccountNumber;
        private readonly string _bankCity;
        private readonly string _bankAccountName;

        public BankingSectionData(string bankName, string bankSwiftCode, string bankIbanNumber, string bankAccountNumber,
            string bankCity, string bankAccountName)
        {
            _bankName = bankName;
            _bankSwiftCode = bankSwiftCode;
            _bankIbanNumber = bankIbanNumber;
            _bankAccountNumber = bankAccountNumber;
            _bankCity = bankCity;
            _bankAccountName = bankAccountName;
        }

        public string GetInvoiceBankDetails() => _bankName;
        public string GetInvoiceBankDetails2() => _bankSwiftCode;
        public string GetInvoiceBankDetails3() => _bankIbanNumber;
        public string GetInvoiceBankDetails4() => _bankAccountNumber;
        public string GetInvoiceBankDetails5() => _bankCity;
        public string GetInvoiceBankDetails6() => _bankAccountName;
    }
}
