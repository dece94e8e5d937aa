/*
 * Loads input item preferences from one XML container into an injected ISettingsInputItems object
 * via IContainerElementParser: whether to prompt for an item type on add, the last chosen add and
 * import item types, and two mass size change filters. The object is updated in place.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsInputItemsRepositoryLoader : IElementSettingsInputItemsRepositoryLoader
    {
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsInputItemsRepositoryLoader(ISettingsInputItems settingsInputItems, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsInputItems = settingsInputItems;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            _settingsInputItems.ShowInputItemTypePromptDialogOnAdd = _containerElementParser.GetValue(xmlItem, "ShowInputItemTypePromptDialogOnAdd", false);
            // Both item type entries are paired with the localised Resources.InputPanel string, so
            // the value passed here follows whatever resource lookup is in effect when Load runs.
            _settingsInputItems.LastSelectedAddInputItemType = _containerElementParser.GetValue(xmlItem, "LastSelectedAddInputItemType", Resources.InputPanel);
            _settingsInputItems.LastSelectedDefaultImportItemType = _containerElementParser.GetValue(xmlItem, "LastSelectedDefaultImportItemType", Resources.InputPanel);
            _settingsInputItems.FilterMassChangeSizesByName = _containerElementParser.GetValue(xmlItem, "FilterMassChangeSizesByName", true);
            _settingsInputItems.FilterMassChangeSizesByTag = _containerElementParser.GetValue(xmlItem, "FilterMassChangeSizesByTag", false);
        }
    }
}
