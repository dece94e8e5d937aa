/*
 * Loads the user's name, email address and title into an ISettingsUser. Each one falls back to a
 * localised Resources placeholder both when no value is stored and when the conversion yields
 * null. A failure is tracked by analytics under class and method name and then rethrown as
 * SettingsLoadException.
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
	public class SettingsUserRegistryLoadRepository : ISettingsUserRegistryLoadRepository
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public SettingsUserRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment,
			                                ILorlaLiaAnalytics lorlaLiaAnalytics)
		{
			_lorlaLiaAnalytics = lorlaLiaAnalytics;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;

		}

		public void LoadFromRegistry(ISettingsUser settingsUser)
		{
			// The check runs outside the try, so a null argument is not tracked or rewrapped.
			if(settingsUser == null)
			{
				throw new ArgumentNullException("settingsUser");
			}

		    try
		    {
                var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // A failure on one field leaves the fields after it unchanged.
                settingsUser.UserName = LorlaLiaConversion.ToString(registryKey.GetValue("UserName", Resources.YourName)) ?? Resources.YourName;
                settingsUser.UserEmailAddress = LorlaLiaConversion.ToString(registryKey.GetValue("UserEmailAddress", Resources.YourEmailAddress)) ?? Resources.YourEmailAddress;
                settingsUser.UserTitle = LorlaLiaConversion.ToString(registryKey.GetValue("UserTitle", Resources.YourTitle)) ?? Resources.YourTitle;
		    }


            catch (Exception ex)
            {
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + @"." + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException(@"" + ex.Message);
            }
        }
	}
}
