/*
 * Writes the industry type survey answers as a single IndustryType element, with one child for
 * each answer plus the business size.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Xml
{
    public class SettingsIndustryTypeWrapperToXElement : ISettingsIndustryTypeWrapperToXElement
    {
        private readonly ISettingsIndustryTypes _settingsIndustryTypes;

        public SettingsIndustryTypeWrapperToXElement(
            ISettingsIndustryTypes settingsIndustryTypes)
        {
            _settingsIndustryTypes = settingsIndustryTypes;
        }

        public IEnumerable<XElement> CreateElements()
        {
            var formElements = new XElement("SettingsIndustryTypes");

            // Child names match the property names one to one. XElement turns each value into text
            // as the element is built, so later changes to the settings do not alter this list.
            var settingElements = new List<XElement>()
            {
                new XElement("CabinetMaking", _settingsIndustryTypes.CabinetMaking),
                new XElement("GraniteSupplier", _settingsIndustryTypes.GraniteSupplier),
                new XElement("Hobbyist", _settingsIndustryTypes.Hobbyist),
                new XElement("WindowsDoorsFacades", _settingsIndustryTypes.WindowsDoorsFacades),
                new XElement("Kitchens", _settingsIndustryTypes.Kitchens),
                new XElement("Manufacturer", _settingsIndustryTypes.Manufacturer),
                new XElement("MetalFabricator", _settingsIndustryTypes.MetalFabricator),
                new XElement("OptedOut", _settingsIndustryTypes.OptedOut),
                new XElement("Other", _settingsIndustryTypes.Other),
                new XElement("ShopFitting", _settingsIndustryTypes.ShopFitting),
                new XElement("CutAndEdgeSupplier", _settingsIndustryTypes.CutAndEdgeSupplier),
                new XElement("GlassSupplier", _settingsIndustryTypes.GlassSupplier),
                new XElement("SizeOfBusiness", _settingsIndustryTypes.SizeOfBusiness),
            };

            // Adding the list adds each element as a child in list order, so IndustryType ends up
            // with thirteen children.
            formElements.Add(settingElements);

            // Unlike the flat writers, this returns one grouped element, so any reader of these
            // values must look inside IndustryType rather than at the top level.
            return new List<XElement>() {formElements};
        }
    }

}
