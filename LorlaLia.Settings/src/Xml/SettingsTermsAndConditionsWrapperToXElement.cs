using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Turns the quote and invoice terms and conditions into the elements that
    /// ElementSettingsTermsAndConditionsRepositoryLoader reads back.
    /// </summary>
    public class SettingsTermsAndConditionsWrapperToXElement : ISettingsTermsAndConditionsWrapperToXElement
    {
        private readonly ISettingsTermsAndConditions _settingsTermsAndConditions;

        public SettingsTermsAndConditionsWrapperToXElement(ISettingsTermsAndConditions settingsTermsAndConditions)
        {
            _settingsTermsAndConditions = settingsTermsAndConditions;
        }

        public IEnumerable<XElement> CreateElements()
        {
            return new List<XElement>
            {
                new XElement(SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.EnableQuoteTermsAndConditions, _settingsTermsAndConditions.EnableQuoteTermsAndConditions),
                new XElement(SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.EnableInvoiceTermsAndConditions, _settingsTermsAndConditions.EnableInvoiceTermsAndConditions),
                new XElement(SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.QuoteTermsAndConditions, _settingsTermsAndConditions.QuoteTermsAndConditions),
                new XElement(SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.InvoiceTermsAndConditions, _settingsTermsAndConditions.InvoiceTermsAndConditions)
            };
        }
    }
}
