/*
 * Reads the three report summary switches, for profit, the pricing graph and the sheet utilisation
 * graph, into an ISettingsSummary. Each switch defaults to shown when no value is stored. A read
 * or conversion failure is reported to analytics and rethrown as SettingsLoadException carrying
 * the original message.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
    public class SettingsSummaryRegistryLoadRepository : ISettingsSummaryWrapperLoadRepository
    {
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsSummaryRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment,
                                                     ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsSummary settingsSummary)
        {
            // The check runs before the try, so a null argument is thrown directly and is not
            // reported to analytics.
            if(settingsSummary == null)
            {
                throw new ArgumentNullException("settingsSummary");
            }

		    try
		    {
                var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // If one switch fails to convert, the switches after it keep their previous
                // values.
                settingsSummary.ShowProfit = registryKey.GetValue("ShowProfit", true).ToBoolean();
                settingsSummary.ShowPricingGraph = registryKey.GetValue("ShowPricingGraph", true).ToBoolean();
                settingsSummary.ShowSheetUtilizationGraph = registryKey.GetValue("ShowSheetUtilizationGraph", true).ToBoolean();
		    }

            catch (Exception ex)
            {
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + @"." + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException(@"" + ex.Message);
            }
        }
    }
}
