/*
 * Reads the three summary display flags from the settings container into the shared summary
 * settings object.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsSummaryRepositoryLoader : IElementSettingsSummaryRepositoryLoader
    {
        private readonly ISettingsSummary _settingsSummary;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsSummaryRepositoryLoader(ISettingsSummary settingsSummary, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsSummary = settingsSummary;
        }

        /// <summary>
        /// Rejects a null container before touching any flag. Each flag is then assigned
        /// unconditionally from the parser, so every call replaces all three values. Each lookup
        /// passes true as the third argument beside its key.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
                throw new ArgumentNullException(Resources.ElementSettingsRepositoryLoader_Load_XmlContainerElement_cannot_be_null_);

            _settingsSummary.ShowProfit = _containerElementParser.GetValue(xmlItem, Resources.SettingsSummaryShowProfit, true);
            _settingsSummary.ShowSheetUtilizationGraph = _containerElementParser.GetValue(xmlItem, Resources.SettingsSummaryShowSheetUtilizationGraph, true);
            _settingsSummary.ShowPricingGraph = _containerElementParser.GetValue(xmlItem, Resources.SettingsSummaryShowPricingGraph, true);
        }
    }
}
