/*
 * Loads general application state into ISettingsMiscWrapper: the first-run flag, last-known
 * versions, data folder, the update-check switch, the last printed report and label, the default
 * input item type and the recent-files list. It also answers separately whether settings were ever
 * saved. In LoadFromRegistry the version value defaults to the running version from IVersion, so
 * the existence check uses its own NotSet fallback to tell a missing value apart.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
	public class SettingsMiscRegistryLoadRepository : ISettingsMiscRegistryLoadRepository
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
		private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly IVersion _version;

		public SettingsMiscRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment,
			                                      ILorlaLiaAnalytics lorlaLiaAnalytics,
			                                      IVersion version)
		{
            _version = version;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;			
		}

		public void LoadFromRegistry(ISettingsMiscWrapper settingsMisc)
		{
			if(settingsMisc == null)
			{
				throw new ArgumentNullException("settingsMisc");
			}

		    try
		    {
                var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // FirstTimeRun and CheckForUpdatesOnStartup default to true, so a missing value
                // counts as a first run with update checks on.
                settingsMisc.FirstTimeRun = registryKey.GetValue("FirstTimeRun", true).ToBoolean();
                settingsMisc.VersionOfLorlaLiaWhenSettingsWereSetLast = LorlaLiaConversion.ToString(registryKey.GetValue("VersionOfLorlaLiaWhenSettingsWereSetLast", _version.ToString()));
                settingsMisc.DataSettingsServer = registryKey.GetValue("DataSettingsServer", false).ToBoolean();
                // The integer fallbacks here and for DefaultAddInputItemType go through the same
                // text conversion as stored values, so these properties take strings.
                settingsMisc.LastPrintedReport = LorlaLiaConversion.ToString(registryKey.GetValue("LastPrintedReport", 0));
                settingsMisc.LastPrintedLabel = LorlaLiaConversion.ToString(registryKey.GetValue("LastPrintedLabel", 0));
                settingsMisc.UpdateLastCheckedVersion = LorlaLiaConversion.ToString(registryKey.GetValue("UpdateLastCheckedVersion", _version.ToString()));
                // DataLocation falls back to the environment's ApplicationDataPath.
                settingsMisc.DataLocation = LorlaLiaConversion.ToString(registryKey.GetValue("DataLocation", _lorlaLiaEnvironment.ApplicationDataPath));
                settingsMisc.CheckForUpdatesOnStartup = registryKey.GetValue("CheckForUpdatesOnStartup", true).ToBoolean();
                settingsMisc.DefaultAddInputItemType = LorlaLiaConversion.ToString(registryKey.GetValue("DefaultAddInputItemType", 1));
                // Recent files are stored as one pipe-separated string. RemoveEmptyEntries drops
                // the gaps, so "A||B|" yields two entries, and a missing value yields an empty
                // array for LoadRecentFilesFromArray.
                var value_recent_file_history = LorlaLiaConversion.ToString(registryKey.GetValue("recent_file_history", ""));
                var mru = value_recent_file_history.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                settingsMisc.LoadRecentFilesFromArray(mru);
            }


            catch (Exception ex)
            {
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + @"." + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException(@"" + ex.Message);
            }
        }

		public bool CheckRegistrySettingsExist (ISettingsMiscWrapper settingsMisc)
		{
			if(settingsMisc == null)
			{
				throw new ArgumentNullException("settingsMisc");
			}

			// This read is not inside a try/catch, so a failure reaches the caller as it was
			// thrown, not as SettingsLoadException.
			var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

			// The localised NotSet text is the fallback, so the result is true only when a stored
			// version value exists and differs from that text.
			var versionSettingsWereSetLast = LorlaLiaConversion.ToString(registryKey.GetValue("VersionOfLorlaLiaWhenSettingsWereSetLast", Resources.NotSet));            
			return (versionSettingsWereSetLast != Resources.NotSet) ? true : false;
		}
	}
}
