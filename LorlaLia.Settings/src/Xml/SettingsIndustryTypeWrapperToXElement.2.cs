/*
 * Serializes the industry-type answers into one container element holding thirteen child elements,
 * ready to be written into the saved settings.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    using LorlaLia.Settings.Interfaces.Entity;

    public class SettingsIndustryTypeWrapperToXElement : ISettingsIndustryTypeWrapperToXElement
    {
        private readonly ISettingsIndustryTypes settingsIndustryTypes;

        public SettingsIndustryTypeWrapperToXElement(ISettingsIndustryTypes settingsIndustryTypes)
        {
            this.settingsIndustryTypes = settingsIndustryTypes;
        }

        /// <summary>
        /// Unlike the flat serializers beside it, this returns a one-item list whose single element
        /// wraps all the children. A caller adding the returned sequence to a parent therefore gets
        /// one nested block, not thirteen siblings.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // Created fresh on every call, so repeated calls never share elements between outputs.
            var containerElement = new XElement(SettingsXmlNames.SettingsIndustryTypesContainerElement);
            // Child order here is the order written to XML, CabinetMaking first through
            // SizeOfBusiness last; each value is read from the settings object at the moment this
            // method runs.
            var elements = new List<XElement>
                {
                    new XElement(SettingsXmlNames.SettingsIndustryCabinetMaking, this.settingsIndustryTypes.CabinetMaking),
                    new XElement(SettingsXmlNames.SettingsIndustryGraniteSupplier, this.settingsIndustryTypes.GraniteSupplier),
                    new XElement(SettingsXmlNames.SettingsIndustryHobbyist, this.settingsIndustryTypes.Hobbyist),
                    new XElement(
                        SettingsXmlNames.SettingsIndustryWindowsDoorsFacades,
                        this.settingsIndustryTypes.WindowsDoorsFacades),
                    new XElement(SettingsXmlNames.SettingsIndustryKitchens, this.settingsIndustryTypes.Kitchens),
                    new XElement(SettingsXmlNames.SettingsIndustryManufacturer, this.settingsIndustryTypes.Manufacturer),
                    new XElement(
                        SettingsXmlNames.SettingsIndustryMetalFabricator, this.settingsIndustryTypes.MetalFabricator),
                    new XElement(SettingsXmlNames.SettingsIndustryOptedOut, this.settingsIndustryTypes.OptedOut),
                    new XElement(SettingsXmlNames.SettingsIndustryOther, this.settingsIndustryTypes.Other),
                    new XElement(SettingsXmlNames.SettingsIndustryShopFitting, this.settingsIndustryTypes.ShopFitting),
                    new XElement(
                        SettingsXmlNames.SettingsIndustryCutAndEdgeSupplier,
                        this.settingsIndustryTypes.CutAndEdgeSupplier),
                    new XElement(
                        SettingsXmlNames.SettingsIndustryGlassSupplier, this.settingsIndustryTypes.GlassSupplier),
                    new XElement(SettingsXmlNames.SettingsIndustrySizeOfBusiness, this.settingsIndustryTypes.SizeOfBusiness)
                };

            // Add with a list inserts each element as its own child of the container, rather than
            // the list as one node.
            containerElement.Add(elements);

            // Wrapping the single container in a list fits the IEnumerable<XElement> return type
            // the other serializers also use.
            var headerElements = new List<XElement>
                                     {
                                          containerElement, 
                                     };

            return headerElements;
        }
    }
}
