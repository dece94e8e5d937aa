/*
 * Reads both tax rates, their names and charge flags, the compounding flag and the tax number from
 * the settings XML into the shared tax settings object, with neutral defaults for anything
 * missing.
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

        public ElementSettingsTaxRepositoryLoader(
            ISettingsTax settingsTax, 
            IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsTax = settingsTax;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");

            // Both percentages are read as decimal with zero as the default, and both charge flags
            // and the compounding flag default to false.
            _settingsTax.Tax1Percentage = _containerElementParser.GetValue(xmlItem, "Tax1Percentage", decimal.Zero);
            _settingsTax.TaxNumber = _containerElementParser.GetValue(xmlItem, "TaxNumber", Resources.YourTaxNumber);
            // Both tax names fall back to the same localized YourTaxName resource string.
            _settingsTax.Tax1Name = _containerElementParser.GetValue(xmlItem, "Tax1Name", Resources.YourTaxName);
            _settingsTax.TaxChargeApply = _containerElementParser.GetValue(xmlItem, "TaxChargeApply", false);
            _settingsTax.Tax2Percentage = _containerElementParser.GetValue(xmlItem, "Tax2Percentage", decimal.Zero); 
            _settingsTax.Tax2Name =  _containerElementParser.GetValue(xmlItem, "Tax2Name", Resources.YourTaxName);
            // The property TaxSecondChargeApply is stored under the element name Tax2ChargeApply,
            // so any code that writes this setting must use that element name.
            _settingsTax.TaxSecondChargeApply = _containerElementParser.GetValue(xmlItem, "Tax2ChargeApply", false);
            _settingsTax.Tax2CompoundTax1 = _containerElementParser.GetValue(xmlItem, "Tax2CompoundTax1", false);
        }
    }
}
