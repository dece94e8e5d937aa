/*
 * Writes the remembered input item type choices and the mass-change filter flags as five flat XML
 * elements named after their properties.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Xml;

namespace LorlaLia.Settings.Xml
{
    public class SettingsInputItemsToXElement : ISettingsInputItemsToXElement
    {
        private readonly ISettingsInputItems settingsInputItems;

        public SettingsInputItemsToXElement(ISettingsInputItems settingsInputItems)
        {
            this.settingsInputItems = settingsInputItems;
        }

        /// <summary>
        /// Builds a new list from the current property values on each call, so a later call after
        /// the settings change yields updated elements. The order in this list fixes the order of
        /// the elements in the output.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var settingElements = new List<XElement>()
            {
                new XElement("LastSelectedAddInputItemType", settingsInputItems.LastSelectedAddInputItemType),
                new XElement("ShowInputItemTypePromptDialogOnAdd", settingsInputItems.ShowInputItemTypePromptDialogOnAdd),
                new XElement("LastSelectedDefaultImportItemType", settingsInputItems.LastSelectedDefaultImportItemType),
                new XElement("FilterMassChangeSizesByName", settingsInputItems.FilterMassChangeSizesByName),
                new XElement("FilterMassChangeSizesByTag", settingsInputItems.FilterMassChangeSizesByTag)
            };

            return settingElements;

        }
    }
}
