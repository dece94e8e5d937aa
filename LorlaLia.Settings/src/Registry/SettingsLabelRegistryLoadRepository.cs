/*
 * Loads the label height and width and its four padding values as integers from the application's
 * registry key into an ISettingsLabel. With nothing stored, labels come out 200 by 200 with zero
 * padding on every side. Failures are reported to analytics with the class and method name and
 * rethrown as SettingsLoadException carrying the original message.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using System;
using System.Reflection;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Registry
{
    public class SettingsLabelRegistryLoadRepository : ISettingsLabelWrapperRegistryLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsLabelRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsLabel settings)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            try
            {
                var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;
                
                // Height and width are read separately, so a key that holds only one of them pairs
                // it with the 200 fallback for the other.
                settings.LabelHeight = LorlaLiaConversion.ToInt32(rkApp.GetValue("LabelHeight", 200));
                settings.LabelWidth = LorlaLiaConversion.ToInt32(rkApp.GetValue("LabelWidth", 200));

                // Each side's padding is stored under its own value name and falls back to 0.
                settings.LabelPaddingLeft = LorlaLiaConversion.ToInt32(rkApp.GetValue("LabelPaddingLeft", 0));
                settings.LabelPaddingRight = LorlaLiaConversion.ToInt32(rkApp.GetValue("LabelPaddingRight", 0));
                settings.LabelPaddingTop = LorlaLiaConversion.ToInt32(rkApp.GetValue("LabelPaddingTop", 0));
                settings.LabelPaddingBottom = LorlaLiaConversion.ToInt32(rkApp.GetValue("LabelPaddingBottom", 0));

            }
            catch (Exception exception)
            {
                _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                throw new SettingsLoadException("Registry Path: " + exception.Message);
            }
        }
    }
}
