/*
 * Exports three summary display switches, for profit, the pricing graph and the sheet utilization
 * graph, as XML elements. It reads the injected summary settings only when CreateElements is
 * called and returns a new list each time.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsSummaryWrapperToXElement : ISettingsSummaryWrapperToXElement
    {
        private readonly ISettingsSummary _settingsSummary;

        public SettingsSummaryWrapperToXElement(ISettingsSummary settingsSummary)
        {
            _settingsSummary = settingsSummary;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // If these properties are bool, XElement writes them as lowercase true or false.
            var settingsElements = new List<XElement>
                               {
                                   new XElement(Tags.ShowProfit, _settingsSummary.ShowProfit),
                                   new XElement(Tags.ShowPricingGraph, _settingsSummary.ShowPricingGraph),
                                   new XElement(Tags.ShowSheetUtilizationGraph, _settingsSummary.ShowSheetUtilizationGraph)
                               };

            return settingsElements;
        }
    }
}
