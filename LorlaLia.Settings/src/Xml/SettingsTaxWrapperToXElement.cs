/*
 * Turns the tax settings into a flat list of XML elements, one per tax value, read from the
 * ISettingsTax given to the constructor.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsTaxWrapperToXElement : ISettingsTaxWrapperToXElement
    {
        private readonly ISettingsTax _settingsTax;

        public SettingsTaxWrapperToXElement(ISettingsTax settingsTax)
        {
            this._settingsTax = settingsTax;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // Element names mostly match the property names, but TaxSecondChargeApply is written
            // as Tax2ChargeApply, so any reader of this XML must expect that name. The list is
            // built eagerly, so it holds the values as of this call.
            var elements = new List<XElement>
                        {
                            new XElement("Tax2Percentage", _settingsTax.Tax2Percentage),
                            new XElement("Tax2Name", _settingsTax.Tax2Name),
                            new XElement("Tax2ChargeApply", _settingsTax.TaxSecondChargeApply),
                            new XElement("Tax2CompoundTax1", _settingsTax.Tax2CompoundTax1),
                            new XElement("Tax1Percentage", _settingsTax.Tax1Percentage),
                            new XElement("TaxNumber", _settingsTax.TaxNumber),
                            new XElement("Tax1Name", _settingsTax.Tax1Name),
                            new XElement("TaxChargeApply", _settingsTax.TaxChargeApply)
                        };
            return elements;
        }
    }
}
