/*
 * Copies three summary display flags from the settings XML into the shared summary settings
 * object, and each flag falls back to shown when its element is absent.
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

        public ElementSettingsSummaryRepositoryLoader(
            ISettingsSummary settingsSummary,
            IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsSummary = settingsSummary;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");

            // Each call passes true as the default, so a settings file that lacks these elements
            // shows the profit, the sheet utilization graph and the pricing graph.
            _settingsSummary.ShowProfit = _containerElementParser.GetValue(xmlItem, "ShowProfit", true);
            _settingsSummary.ShowSheetUtilizationGraph = _containerElementParser.GetValue(xmlItem, "ShowSheetUtilizationGraph", true);
            _settingsSummary.ShowPricingGraph = _containerElementParser.GetValue(xmlItem, "ShowPricingGraph", true);
        }
    }
}
