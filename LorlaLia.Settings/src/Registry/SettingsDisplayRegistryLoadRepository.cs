/*
 * Fills an ISettingsDisplay with the layout orientation, the list-column widths, and the library
 * panel's width and visibility, all read from the application's registry key. The constructor only
 * stores the environment, which supplies the key, and the analytics sink. LoadFromRegistry does
 * all the work in one pass, assigning the properties in order. If a step fails, the properties
 * before it stay assigned. The failure is reported to analytics under "ClassName.LoadFromRegistry"
 * and reaches the caller as a SettingsLoadException.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using System;
using System.Reflection;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Registry
{
    public class SettingsDisplayRegistryLoadRepository : ISettingsDisplayLoadRepository
    {
        /// <summary>
        /// Source of ApplicationRegistryPath; the key is fetched again on every load rather than
        /// kept in a field.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsDisplayRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// A null target is rejected before the try block, so it throws ArgumentNullException and
        /// is never reported to analytics.
        /// </summary>
        public void LoadFromRegistry(ISettingsDisplay settingsDisplay)
        {
            if (settingsDisplay == null) throw new ArgumentNullException("settingsDisplay");
            try
            {
                var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;
                // Each GetValue call carries its own fallback, so an empty key gives orientation 0
                // and the widths below, for example 50 for the symbol and quantity columns and 150
                // for notes.
                settingsDisplay.LayoutViewOrientation = LorlaLiaConversion.ToInt32(rkApp.GetValue("LayoutViewOrientation", 0));
                // These four resource columns always get the fixed width 120 without reading the
                // registry, so any stored width for them has no effect on load.
                settingsDisplay.ResourceListViewUnitsColumnWidth = LorlaLiaConversion.ToDouble(120);
                settingsDisplay.ResourceListViewLinePriceColumnWidth = LorlaLiaConversion.ToDouble(120);
                settingsDisplay.ResourceListViewResourceNameColumnWidth = LorlaLiaConversion.ToDouble(120);
                settingsDisplay.ResourceListViewUnitDescriptionColumnWidth = LorlaLiaConversion.ToDouble(120);
                settingsDisplay.PieceListViewLayoutColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewLayoutColumnWidth", 120));
                settingsDisplay.PieceListViewNameColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewNameColumnWidth", 120));
                settingsDisplay.PieceListViewSymbolColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewSymbolColumnWidth", 50));
                settingsDisplay.PieceListViewDimensionsColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewDimensionsColumnWidth", 100));
                settingsDisplay.PieceListViewQuantityColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewQuantityColumnWidth", 50));
                settingsDisplay.PieceListViewMaterialColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewMaterialColumnWidth", 120));
                settingsDisplay.PieceListViewRotationColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewRotationColumnWidth", 100));
                settingsDisplay.PieceListViewHolesColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewHolesColumnWidth", 100));
                settingsDisplay.PieceListViewGroovingColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewGroovingColumnWidth", 100));
                settingsDisplay.PieceListViewEdgingColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewEdgingColumnWidth", 120));
                settingsDisplay.PieceListViewNotesColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewNotesColumnWidth", 150));
                settingsDisplay.PieceListViewReportTagsColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("PieceListViewReportTagsColumnWidth", 150));
                settingsDisplay.ResourceListViewLineProfitColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("ResourceListViewLineProfitColumnWidth", 100));
                settingsDisplay.ResourceListViewCostPerUnitColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("ResourceListViewCostPerUnitColumnWidth", 100));
                settingsDisplay.ResourceListViewLineCostColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("ResourceListViewLineCostColumnWidth", 100));
                settingsDisplay.ResourceListViewProfitPerUnitColumnWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("ResourceListViewProfitPerUnitColumnWidth", 100));
                // When nothing is stored, the library panel is 200 wide and visible.
                settingsDisplay.LibraryWidth = LorlaLiaConversion.ToDouble(rkApp.GetValue("LibraryWidth", 200));
                settingsDisplay.IsLibraryVisible = LorlaLiaConversion.ToBoolean(rkApp.GetValue("IsLibraryVisible", true));
            }
            catch (Exception exception)
            {
                // The tag joins the runtime type name and the current method name, giving
                // "SettingsDisplayRegistryLoadRepository.LoadFromRegistry" here; GetType() reports
                // a subclass name if one is used.
                _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                // Only the message text, prefixed with "Registry Path: ", goes to the caller; the
                // original exception and its stack trace reach only the analytics call above.
                throw new SettingsLoadException("Registry Path: " + exception.Message);
            }
        }
    }
}
