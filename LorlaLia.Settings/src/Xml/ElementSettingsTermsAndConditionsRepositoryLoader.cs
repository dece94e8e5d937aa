/*
 * Loads the quote and invoice terms-and-conditions settings from an XML container into the shared
 * settings object through the container parser.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsTermsAndConditionsRepositoryLoader : IElementSettingsTermsAndConditionsRepositoryLoader
    {
        private readonly ISettingsTermsAndConditions _settingsTermsAndConditions;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsTermsAndConditionsRepositoryLoader(ISettingsTermsAndConditions settingsTermsAndConditions, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsTermsAndConditions = settingsTermsAndConditions;
        }

        /// <summary>
        /// Missing elements leave both enable flags off and both texts empty, so a file without
        /// these elements loads with the terms disabled. The texts use the string overload, which
        /// passes any present value through LorlaLiaConversion.ToString.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");

            _settingsTermsAndConditions.EnableQuoteTermsAndConditions = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.EnableQuoteTermsAndConditions, false);
            _settingsTermsAndConditions.EnableInvoiceTermsAndConditions = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.EnableInvoiceTermsAndConditions, false);
            _settingsTermsAndConditions.InvoiceTermsAndConditions = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.InvoiceTermsAndConditions, string.Empty);
            _settingsTermsAndConditions.QuoteTermsAndConditions = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.SettingsTermsAndConditionsKeys.QuoteTermsAndConditions, string.Empty);
        }
    }
}
