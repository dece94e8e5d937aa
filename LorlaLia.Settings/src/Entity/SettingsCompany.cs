/*
 * Holds a company's identity, contact details, postal address and bank account details as one
 * settings object behind ISettingsCompany. Every member is an auto-implemented string with no
 * validation, so each starts as null and accepts any text until a caller assigns it.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsCompany : ISettingsCompany
    {
        public SettingsCompany()
        {
        }

        public string CompanyName
        {
            get;
            set;
        }

        public string CompanyRegNumber
        {
            get;
            set;
        }

        public string CompanyPhone
        {
            get;
            set;
        }

        public string CompanyFax
        {
            get;
            set;
        }

        public string CompanyEmail
        {
            get;
            set;
        }

        public string CompanyWebsite
        {
            get;
            set;
        }

        /// <summary>
        /// The street address spans two free-text lines, and nothing here requires the second one
        /// or joins the address parts together.
        /// </summary>
        public string CompanyAddressStreet1
        {
            get;
            set;
        }

        public string CompanyAddressStreet2
        {
            get;
            set;
        }

        public string CompanyAddressArea
        {
            get;
            set;
        }

        public string CompanyAddressProvince
        {
            get;
            set;
        }

        public string CompanyAddressCountry
        {
            get;
            set;
        }

        /// <summary>
        /// Bank fields are independent strings, so a partial set, such as a bank name with no
        /// account number, is stored as given.
        /// </summary>
        public string CompanyBankAccountHolder
        {
            get;
            set;
        }

        public string CompanyBankName
        {
            get;
            set;
        }

        public string CompanyBankBranch
        {
            get;
            set;
        }

        public string CompanyBankBranchCode
        {
            get;
            set;
        }

        public string CompanyBankAccountNumber
        {
            get;
            set;
        }

        public string CompanyBankSwiftCode
        {
            get;
            set;
        }


    }
}
