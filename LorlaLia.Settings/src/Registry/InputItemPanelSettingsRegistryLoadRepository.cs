/*
 * Fills an input-item panel settings object from the application's registry key, converting each
 * stored value and using a fallback default when a value is absent. The caller creates the
 * settings object and passes it in; the repository only reads the registry and writes properties.
 * Any failure is reported to analytics before being rethrown as a settings-load error.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Registry;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
    public class InputItemPanelSettingsRegistryLoadRepository : IInputItemPanelSettingsRegistryLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public InputItemPanelSettingsRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }



        public void LoadFromRegistry(IInputItemPanelSettings settings)
        {
            // A null argument is rejected before the try block, so it is neither tracked nor
            // wrapped.
            if (settings == null) throw new ArgumentNullException("settings");

            try
            {
                var key = _lorlaLiaEnvironment.ApplicationRegistryPath;
                settings.MinPieceLength = LorlaLiaConversion.ToDouble(key.GetValue("ItemMinPieceLength", 0.0));
                settings.MinPieceWidth = LorlaLiaConversion.ToDouble(key.GetValue("ItemMinPieceWidth", 0.0));
               
                settings.PieceEdgingType = LorlaLiaConversion.ToInt32(key.GetValue("ItemPieceEdgingType", 0));
                // Rotation type defaults to 2 when the value is missing, while edging type
                // defaults to 0.
                settings.PieceRotationType = LorlaLiaConversion.ToInt32(key.GetValue("ItemRotationType", 2));
            
            

               

            settings.PanelShowGroovingFields = LorlaLiaConversion.ToBoolean(key.GetValue("PanelShowGroovingFields", false));
                settings.PanelShowHolesFields = LorlaLiaConversion.ToBoolean(key.GetValue("PanelShowHolesFields", false));
                settings.PanelShowEdgingFields = LorlaLiaConversion.ToBoolean(key.GetValue("PanelShowEdgingFields", true));



                settings.PanelShowGroovingFields = LorlaLiaConversion.ToBoolean(key.GetValue("PanelShowGroovingFields", false));
                settings.PanelShowEdgingFields = LorlaLiaConversion.ToBoolean(key.GetValue("PanelShowEdgingFields", true));
                settings.PanelShowHolesFields = LorlaLiaConversion.ToBoolean(key.GetValue("PanelShowHolesFields", false));

            }
            catch (Exception ex)
            {
                // Assignments made before the failing read stay on the settings object, so a
                // failed load can leave it partly updated; only the message text is carried into
                // the new exception.
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + " - " + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException("Settings Not Loaded +" + ex.Message);
            }

            

        }

    }
}
