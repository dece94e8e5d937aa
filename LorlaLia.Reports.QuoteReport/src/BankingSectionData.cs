/*
 * Holds one company bank account's details for the banking part of a quote report as six immutable
 * strings set once through the constructor.
 */
namespace LorlaLia.Reports.QuoteReport
{
    public class BankingSectionData
    {
        public BankingSectionData(string companyBankAccountHolder, string companyBankAccountNumber,
                                  string companyBankName, string companyBankBranch, string companyBankBranchCode,
                                  string companyBankSwiftCode)
        {
            CompanyBankAccountHolder = companyBankAccountHolder;
            CompanyBankAccountNumber = companyBankAccountNumber;
            CompanyBankName = companyBankName;
            CompanyBankBranch = companyBankBranch;
            CompanyBankBranchCode = companyBankBranchCode;
            CompanyBankSwiftCode = companyBankSwiftCode;
        }

        /// <summary>
        /// The setters are private, so values are fixed by the constructor. Nothing here checks
        /// them, so null or empty strings pass through unchanged to whatever reads these
        /// properties.
        /// </summary>
        public string CompanyBankAccountHolder { get; private set; }
        public string CompanyBankAccountNumber { get; private set; }

        public string CompanyBankName { get; private set; }
        public string CompanyBankBranch { get; private set; }
        public string CompanyBankBranchCode { get; private set; }
        public string CompanyBankSwiftCode { get; private set; }
    }
}
