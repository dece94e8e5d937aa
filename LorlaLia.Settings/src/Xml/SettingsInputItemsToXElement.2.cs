/*
 * Converts the input item preferences (remembered item types, the add-time prompt option and the
 * two mass-change filters) into a flat list of five XML elements for saving.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Xml;

namespace LorlaLia.Settings.Xml
{
    public class SettingsInputItemsToXElement : ISettingsInputItemsToXElement
    {
        private readonly ISettingsInputItems _settingsInputItems;

        public SettingsInputItemsToXElement(ISettingsInputItems settingsInputItems)
        {
            _settingsInputItems = settingsInputItems;
        }

        /// <summary>
        /// Every call builds five new elements from the live settings in fixed order: last add
        /// type, prompt flag, last import type, name filter, tag filter. Nothing is cached, so a
        /// save after a change picks up the new values.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // If a property value is null, LINQ to XML still writes that element, empty, so all
            // five names are always present.
            var elements = new List<XElement>
                               {
                                   new XElement(
                                       SettingsXmlNames.SettingsLastSelectedAddInputItemType,
                                       _settingsInputItems.LastSelectedAddInputItemType),
                                   new XElement(
                                       SettingsXmlNames.SettingsShowInputItemTypePromptDialogOnAdd,
                                       _settingsInputItems.ShowInputItemTypePromptDialogOnAdd),
                                   new XElement(
                                       SettingsXmlNames.SettingsLastSelectedDefaultImportItemType,
                                       _settingsInputItems.LastSelectedDefaultImportItemType),
                                   new XElement(
                                       SettingsXmlNames.SettingsFilterMassChangeSizesByName,
                                       _settingsInputItems.FilterMassChangeSizesByName),
                                   new XElement(
                                       SettingsXmlNames.SettingsFilterMassChangeSizesByTag,
                                       _settingsInputItems.FilterMassChangeSizesByTag)
                               };
            return elements;
        }
    }
}
