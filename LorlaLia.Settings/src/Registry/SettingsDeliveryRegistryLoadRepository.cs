/*
 * Fills default delivery details from the application's registry key: a charge plus address, area,
 * province, country and GPS text. A missing value becomes 0 or an empty string. Failures are
 * tracked in analytics and rethrown as a settings-load error.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Registry;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
    public class SettingsDeliveryRegistryLoadRepository : ISettingsDeliveryRegistryLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsDeliveryRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsDelivery settingsDelivery)
        {
            // Null is rejected before the try block.
            if (settingsDelivery == null) throw new ArgumentNullException("settingsDelivery");

            try
            {
                var key = _lorlaLiaEnvironment.ApplicationRegistryPath;
           
                // The charge default is the integer 0, which LorlaLiaConversion.ToDecimal receives
                // when the value is absent.
                settingsDelivery.StartupDeliveryCharge = 	LorlaLiaConversion.ToDecimal(key.GetValue("StartupDeliveryCharge", 0));
                settingsDelivery.StartupDeliveryAddress1 = LorlaLiaConversion.ToString(key.GetValue("StartupDeliveryAddress1", "") ?? "");
                settingsDelivery.StartupDeliveryAddress2 = LorlaLiaConversion.ToString(key.GetValue("StartupDeliveryAddress2", "") ?? "");
                // These fields use a direct string cast instead of LorlaLiaConversion, so a stored
                // value of another registry type throws InvalidCastException. The catch turns that
                // into a settings-load error after the charge and address lines are already set.
                settingsDelivery.StartupDeliveryAreaCode = (string)key.GetValue("StartupDeliveryAreaCode", "") ?? "";
                settingsDelivery.StartupDeliveryAreaName = (string)key.GetValue("StartupDeliveryAreaName", "") ?? "";
                settingsDelivery.StartupDeliveryProvince = (string)key.GetValue("StartupDeliveryProvince", "") ?? "";
                settingsDelivery.StartupDeliveryCountry = (string)key.GetValue("StartupDeliveryCountry", "") ?? "";
                settingsDelivery.StartupDeliveryGPSCoord = (string)key.GetValue("StartupDeliveryGPSCoord", "") ?? "";
            }
            catch (Exception ex)
            {
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + " - " + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException("Settings Not Loaded +" + ex.Message);
            }

        }
    }
}
