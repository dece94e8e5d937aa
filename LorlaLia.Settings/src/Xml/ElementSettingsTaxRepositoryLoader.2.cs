/*
 * Reads the tax number and two tax slots (name, rate, apply flag) plus the compound option from
 * the settings container into the shared tax settings object.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsTaxRepositoryLoader : IElementSettingsTaxRepositoryLoader
    {
        private readonly ISettingsTax _settingsTax;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsTaxRepositoryLoader(ISettingsTax settingsTax, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsTax = settingsTax;
        }

        /// <summary>
        /// A null container throws before any assignment, so nothing changes; otherwise all eight
        /// properties are reassigned in order.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
                throw new ArgumentNullException(Resources.ElementSettingsRepositoryLoader_Load_XmlContainerElement_cannot_be_null_);

            // Both percentage lookups pass decimal.Zero and every flag lookup passes false as the
            // third argument, while the tax number and both names pass placeholder resource
            // strings.
            _settingsTax.Tax1Percentage = _containerElementParser.GetValue(xmlItem, Resources.Tax1Percentage, decimal.Zero);
            _settingsTax.TaxNumber = _containerElementParser.GetValue(xmlItem, Resources.TaxNumber, Resources.YourTaxNumber);
            _settingsTax.Tax1Name = _containerElementParser.GetValue(xmlItem, Resources.Tax1Name, Resources.YourTaxName);
            _settingsTax.TaxChargeApply = _containerElementParser.GetValue(xmlItem, Resources.TaxChargeApply, false);


            _settingsTax.Tax2Percentage = _containerElementParser.GetValue(xmlItem, Resources.Tax2Percentage, decimal.Zero);

            // Tax2Name uses the same YourTaxName resource as Tax1Name, so the two name lookups
            // differ only in their key.
            _settingsTax.Tax2Name = _containerElementParser.GetValue(xmlItem, Resources.Tax2Name, Resources.YourTaxName);
            _settingsTax.TaxSecondChargeApply = _containerElementParser.GetValue(xmlItem, Resources.TaxSecondChargeApply, false);
            _settingsTax.Tax2CompoundTax1 = _containerElementParser.GetValue(xmlItem, Resources.Tax2CompoundTax1, false);
        }
    }
}
