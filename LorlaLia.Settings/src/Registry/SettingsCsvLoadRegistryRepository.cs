/*
 * Fills CSV import/export settings from the application's registry key: quote and delimiter text,
 * whether to include a header, and the last piece import/export location. Failures are tracked in
 * analytics and rethrown as a settings-load error.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
    public class SettingsCsvLoadRegistryRepository : ISettingsCsvLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsCsvLoadRegistryRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsCsv settingsCsv)
        {
            if (settingsCsv == null) throw new ArgumentNullException("settingsCsv");

            try
            {

                var key = _lorlaLiaEnvironment.ApplicationRegistryPath;
                // A missing quote value defaults to a double-quote character.
                settingsCsv.QuoteChar = LorlaLiaConversion.ToString(key.GetValue("QuoteChar", "\""));
                settingsCsv.DelimiterChar = LorlaLiaConversion.ToString(key.GetValue("DelimiterChar", ""));
                settingsCsv.IncludeHeader = LorlaLiaConversion.ToBoolean(key.GetValue("IncludeHeader", true));
                // The last location goes through the settings object's own update method rather
                // than a property setter, and defaults to the user's My Documents path when
                // nothing is stored.
                settingsCsv.UpdateLastPieceImportExportDetails(LorlaLiaConversion.ToString(key.GetValue("LastPieceImportExportDetails", _lorlaLiaEnvironment.UserMyDocumentsPath)));

            }
            catch (Exception ex)
            {
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + " - " + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException("Settings Not Loaded +" + ex.Message);
            }

        }
    }
}
