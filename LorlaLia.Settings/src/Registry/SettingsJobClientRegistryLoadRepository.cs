/*
 * Loads the startup client's contact details from the application's registry key into an
 * ISettingsJobClient: name, address, VAT number, cell, phone, fax and email. Every field ends up
 * as a string, empty when nothing is stored. Failures are sent to analytics and rethrown as
 * SettingsLoadException.
 */
using LorlaLia.Infrastructure.Interfaces;
using System;
using System.Reflection;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Registry
{
    public class SettingsJobClientRegistryLoadRepository : ISettingsJobClientWrapperLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsJobClientRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsJobClient settingsJobClient)
        {
            if (settingsJobClient == null) throw new ArgumentNullException("settingsJobClient");
            try
            {
                var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // The direct cast needs the stored value to be a string; a value of another type
                // makes the cast throw, and the catch turns that into SettingsLoadException. The
                // ?? replaces a null from GetValue with an empty string, so these properties never
                // hold null.
                settingsJobClient.StartupClientAddress =  (string)rkApp.GetValue("StartupClientAddress", "") ?? "";
                settingsJobClient.StartupClientName = (string)rkApp.GetValue("StartupClientName", "") ?? "";
                settingsJobClient.StartupClientVatNumber = (string)rkApp.GetValue("StartupClientVatNumber", "") ?? "";

                settingsJobClient.StartupClientCell = (string)rkApp.GetValue("StartupClientCell", "") ?? "";
                settingsJobClient.StartupClientPhone = (string)rkApp.GetValue("StartupClientPhone", "") ?? "";
                settingsJobClient.StartupClientFax = (string)rkApp.GetValue("StartupClientFax", "") ?? "";
                settingsJobClient.StartupClientEmail = (string)rkApp.GetValue("StartupClientEmail", "") ?? "";

            }
            catch (Exception exception)
            {
                _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                // Only the message text survives in the rethrown exception; the original goes to
                // analytics tagged with the class and method name.
                throw new SettingsLoadException("Registry Path: " + exception.Message);
            }
        }
    }
}
