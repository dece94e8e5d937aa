/*
 * Converts the company details held by an ISettingsCompany into a list of XElements, one for each
 * contact, address and bank field. The constructor captures the settings object, and its
 * properties are read only when CreateElements is called, so the output is a snapshot taken at
 * that call. A new list is built every time, in the order written in the initializer.
 */
namespace LorlaLia.Settings.Xml
{
    #region

    using System.Collections.Generic;
    using System.Xml.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;

    #endregion
    public class SettingsCompanyWrapperToXElement : ISettingsCompanyWrapperToXElement, ISettingsWrapperToXElement
    {
        #region Fields

        /// <summary>
        /// Supplies every value. It is assigned with no null check, so a null instance shows up as
        /// a NullReferenceException on the first property read in CreateElements.
        /// </summary>
        private readonly ISettingsCompany _settingsCompany;

        #endregion

        #region Constructors and Destructors

        public SettingsCompanyWrapperToXElement(ISettingsCompany settingsCompany)
        {
            _settingsCompany = settingsCompany;
        }

        #endregion        
        #region Implemented Interfaces

        #region ISettingsWrapperToXElement

        /// <summary>
        /// Element names mostly equal the property names, but the swift code is read from
        /// CompanyBankSwiftCode and written under CompanySwiftCode, so anything matching the stored
        /// XML must use the element name. A CompanyFax of null gives an empty &lt;CompanyFax /&gt;
        /// element instead of leaving it out, since LINQ to XML skips null content.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var list = new List<XElement>
                           {
                               new XElement("CompanyName", _settingsCompany.CompanyName),
                                new XElement("CompanyRegNumber", _settingsCompany.CompanyRegNumber),
                                   new XElement("CompanyPhone", _settingsCompany.CompanyPhone),
                                   new XElement("CompanyFax", _settingsCompany.CompanyFax),
                                   new XElement("CompanyEmail", _settingsCompany.CompanyEmail),
                                   new XElement("CompanyWebsite", _settingsCompany.CompanyWebsite),
                                   new XElement("CompanyAddressStreet1", _settingsCompany.CompanyAddressStreet1),
                                    new XElement("CompanyAddressStreet2", _settingsCompany.CompanyAddressStreet2),
                                   new XElement("CompanyAddressArea", _settingsCompany.CompanyAddressArea),
                                new XElement("CompanyAddressProvince", _settingsCompany.CompanyAddressProvince),
                                   new XElement("CompanyAddressCountry", _settingsCompany.CompanyAddressCountry),
                                   new XElement("CompanyBankAccountHolder", _settingsCompany.CompanyBankAccountHolder),
                                   new XElement("CompanyBankAccountNumber", _settingsCompany.CompanyBankAccountNumber),
                                   new XElement("CompanyBankBranch", _settingsCompany.CompanyBankBranch),
                                   new XElement("CompanyBankBranchCode", _settingsCompany.CompanyBankBranchCode),
                                   new XElement("CompanyBankName", _settingsCompany.CompanyBankName),
                                new XElement("CompanySwiftCode", _settingsCompany.CompanyBankSwiftCode),
                                };
            return list;
        }
        #endregion

        #endregion
    }
}
