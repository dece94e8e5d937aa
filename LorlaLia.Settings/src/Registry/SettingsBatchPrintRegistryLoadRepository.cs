/*
 * Fills a batch-print settings object from the application's registry key, one integer per print
 * layout, list, document or label option. Every value is read with a default of 0, so a missing
 * value yields 0 for that option. Reads run in a fixed order inside one try block. The first
 * failing conversion stops the load, is reported to analytics with the class and method name, and
 * is rethrown as a settings-load error.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
    public class SettingsBatchPrintRegistryLoadRepository : ISettingsBatchPrintRegistryLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsBatchPrintRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// The caller owns the settings object; this method only overwrites its batch-print
        /// properties and returns nothing.
        /// </summary>
        public void LoadFromRegistry(ISettingsBatchPrint settingsMisc)
        {
            // Null is rejected outside the try block, so it surfaces as ArgumentNullException
            // rather than a settings-load error.
            if (settingsMisc == null) throw new ArgumentNullException("settingsMisc");
            try
            {
                // Each GetValue call returns the given default only when the named value is absent
                // from this key; a present value is passed to LorlaLiaConversion.ToInt32 as stored.
                var key = _lorlaLiaEnvironment.ApplicationRegistryPath;

                settingsMisc.BatchPrintCurrentLayout = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintCurrentLayout", 0));
                settingsMisc.BatchPrintJobLayoutWithNames = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobLayoutWithNames", 0));
                settingsMisc.BatchPrintJobLayout = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobLayout", 0));
                settingsMisc.BatchPrintProJobLayout = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintProJobLayout", 0));
                settingsMisc.BatchPrintJobLayoutNoOccuranceGrouping = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobLayoutNoOccuranceGrouping", 0));
                settingsMisc.BatchPrintJobLayout2 = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobLayout2", 0));
                settingsMisc.BatchPrintSimpleLayout = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintSimpleLayout", 0));
                settingsMisc.BatchPrintInputItemList = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintInputItemList", 0));
                settingsMisc.BatchPrintHardwareItemList = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintHardwareItemList", 0));
                settingsMisc.BatchPrintEdgingItemList = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintEdgingItemList", 0));
                settingsMisc.BatchPrintCuttingList = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintCuttingList", 0));
                settingsMisc.BatchPrintProCuttingList = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintProCuttingList", 0));
                settingsMisc.BatchPrintJobInvoice = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobInvoice", 0));
                settingsMisc.BatchPrintJobQuote = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobQuote", 0));
                settingsMisc.BatchPrintJobSummary = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintJobSummary", 0));
                // The label options are separate values per label layout, so each layout keeps its
                // own stored choice and a missing one falls back to 0 rather than to another
                // layout's value.
                settingsMisc.BatchPrintPieceLabelsPerSheet = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintPieceLabelsPerSheet", 0));
                settingsMisc.BatchPrintPieceLabelsPerSheetVisualEdgingA4 = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintPieceLabelsPerSheetVisualEdgingA4", 0));
                settingsMisc.BatchPrintPieceLabelsPerSheetVisualEdgingA421 = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintPieceLabelsPerSheetVisualEdgingA421", 0));
                settingsMisc.BatchPrintPieceLabelsPerSheetSimplified = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintPieceLabelsPerSheetSimplified", 0));
                settingsMisc.BatchPrintPieceLabelsPerSheetLayout2 = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintPieceLabelsPerSheetLayout2", 0));
                settingsMisc.BatchPrintPieceLabelsPerSheetVisualEdging = LorlaLiaConversion.ToInt32(key.GetValue("BatchPrintPieceLabelsPerSheetVisualEdging", 0));

            }
            catch (Exception ex)
            {
                // The context string is the runtime class name and "LoadFromRegistry", e.g.
                // "SettingsBatchPrintRegistryLoadRepository - LoadFromRegistry"; properties set
                // before the failure are left as assigned.
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + " - " + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException("Settings Not Loaded +" + ex.Message);
            }

        }
    }
}
