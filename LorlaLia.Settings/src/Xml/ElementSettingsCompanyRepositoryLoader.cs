/*
 * Fills the injected company settings object from an XML container: name, contact details, postal
 * address and bank details. Load asks the container element parser for each named child element
 * and supplies a default with every call. Contact and address defaults come from the localised
 * Resources strings, while bank fields default to an empty string. Values are written straight
 * into the shared settings object, one property per call.
 */
namespace LorlaLia.Settings.Xml
{
    using System;

    using LorlaLia.Settings.Interfaces;

    using global::System.Xml.Linq;

    using Resources = LorlaLia.Languages.Properties.Resources;

    /// <summary>
    /// The element settings company repository loader.
    /// </summary>
    public class ElementSettingsCompanyRepositoryLoader : IElementSettingsCompanyRepositoryLoader
    {
        /// <summary>
        /// The settings company.
        /// </summary>
        private readonly ISettingsCompany _settingsCompany;

        /// <summary>
        /// The container element parser.
        /// </summary>
        private readonly IContainerElementParser _containerElementParser;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSettingsCompanyRepositoryLoader"/> class.
        /// </summary>
        /// <param name="settingsCompany">
        /// The settings company.
        /// </param>
        /// <param name="containerElementParser">
        /// The container element parser.
        /// </param>
        public ElementSettingsCompanyRepositoryLoader(
            ISettingsCompany settingsCompany,
            IContainerElementParser containerElementParser)
        {
            // Assigning the fields in this order has no effect, because both are only read later
            // by Load.
            _containerElementParser = containerElementParser;
            _settingsCompany = settingsCompany;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="xmlItem">
        /// The xml item.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Null exception.
        /// </exception>
        public void Load(XContainer xmlItem)
        {
            // The check comes before the first assignment, so a null container changes no company
            // setting.
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // The defaults are Resources strings, so the fallback text passed to the parser
            // follows the language of the loaded resources rather than being a fixed literal.
            _settingsCompany.CompanyName = _containerElementParser.GetValue(
                xmlItem,
                "CompanyName",
                Resources.YourCompany);
            _settingsCompany.CompanyRegNumber = _containerElementParser.GetValue(
                xmlItem,
                "CompanyRegNumber",
                Resources.YourCompanyNumber);
            _settingsCompany.CompanyPhone = _containerElementParser.GetValue(
                xmlItem,
                "CompanyPhone",
                Resources.YourCompanyPhone);
            _settingsCompany.CompanyFax = _containerElementParser.GetValue(
                xmlItem,
                "CompanyFax",
                Resources.YourCompanyFax);
            _settingsCompany.CompanyEmail = _containerElementParser.GetValue(
                xmlItem,
                "CompanyEmail",
                Resources.YourCompanyEmail);
            _settingsCompany.CompanyWebsite = _containerElementParser.GetValue(
                xmlItem,
                "CompanyWebsite",
                Resources.YourCompanyWebsite);

            _settingsCompany.CompanyAddressStreet1 = _containerElementParser.GetValue(
                xmlItem,
                "CompanyAddressStreet1",
                Resources.YourCompanyAddress + " Line 1");
            _settingsCompany.CompanyAddressStreet2 = _containerElementParser.GetValue(
                xmlItem,
                "CompanyAddressStreet2",
                Resources.YourCompanyAddress + " Line 2");
            _settingsCompany.CompanyAddressArea = _containerElementParser.GetValue(
                xmlItem,
                "CompanyAddressArea",
                Resources.YourCompanyArea);
            _settingsCompany.CompanyAddressProvince = _containerElementParser.GetValue(
                xmlItem,
                "CompanyAddressProvince",
                Resources.YourCompanyProvince);
            _settingsCompany.CompanyAddressCountry = _containerElementParser.GetValue(
                xmlItem,
                "CompanyAddressCountry",
                Resources.YourCompanyCountry);

            // Bank fields default to an empty string instead of a resource, so no placeholder text
            // is passed for them.
            _settingsCompany.CompanyBankName = _containerElementParser.GetValue(xmlItem, "CompanyBankName", "");
            _settingsCompany.CompanyBankBranch = _containerElementParser.GetValue(xmlItem, "CompanyBankBranch", "");
            _settingsCompany.CompanyBankBranchCode = _containerElementParser.GetValue(
                xmlItem,
                "CompanyBankBranchCode",
                "");
            // The element name CompanySwiftCode lacks the Bank part of the property name
            // CompanyBankSwiftCode. The string is what is looked up in the XML, so it has to match
            // the stored element name, not the property.
            _settingsCompany.CompanyBankSwiftCode = _containerElementParser.GetValue(xmlItem, "CompanySwiftCode", "");
            _settingsCompany.CompanyBankAccountHolder = _containerElementParser.GetValue(
                xmlItem,
                "CompanyBankAccountHolder",
                "");
            _settingsCompany.CompanyBankAccountNumber = _containerElementParser.GetValue(
                xmlItem,
                "CompanyBankAccountNumber",
                "");
        }
    }
}
