/*
 * Reads a single flag into an ISettingsInputItems: whether a type prompt dialog is shown when an
 * input item is added. A missing value means false, so the prompt stays off until a value is
 * stored. Read errors are tracked in analytics and rethrown as SettingsLoadException.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using System;
using System.Reflection;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Registry
{
    public class SettingsInputItemsRegistryLoadRepository : ISettingsInputItemsWrapperLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsInputItemsRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsInputItems settingsInputItems)
        {
            // A null target throws ArgumentNullException before the try block, so it skips the
            // analytics report.
            if (settingsInputItems == null) throw new ArgumentNullException("settingsInputItems");
            try
            {
                var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;

                settingsInputItems.ShowInputItemTypePromptDialogOnAdd = LorlaLiaConversion.ToBoolean(rkApp.GetValue("ShowInputItemTypePromptDialogOnAdd", false));
            }
            catch (Exception exception)
            {
                _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                throw new SettingsLoadException("Registry Path: " + exception.Message);
            }
        }
    }
}
