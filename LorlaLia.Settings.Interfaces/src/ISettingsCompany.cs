/*
 * Holds the company's own details as editable strings, in three groups: identity and contact,
 * postal address, and bank account.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCompany
    {
        string CompanyName { get; set; }
        string CompanyRegNumber { get; set; }
        string CompanyPhone { get; set; }
        string CompanyFax { get; set; }
        string CompanyEmail { get; set; }
        string CompanyWebsite { get; set; }

        /// <summary>
        /// The address is split into street lines, area, province and country instead of one block
        /// of text.
        /// </summary>
        string CompanyAddressStreet1 { get; set; }
        string CompanyAddressStreet2 { get; set; }
        string CompanyAddressArea { get; set; }
        string CompanyAddressProvince { get; set; }
        string CompanyAddressCountry { get; set; }

        /// <summary>
        /// Bank details are plain strings, so branch codes, account numbers and SWIFT codes keep
        /// any leading zeros and formatting as entered.
        /// </summary>
        string CompanyBankAccountHolder { get; set; }
        string CompanyBankName { get; set; }
        string CompanyBankBranch { get; set; }
        string CompanyBankBranchCode { get; set; }
        string CompanyBankAccountNumber { get; set; }
        string CompanyBankSwiftCode { get; set; }
    }
}
