/*
 * Loads job-numbering defaults from the application's registry key into an ISettingsJobDefaults:
 * the startup job reference, the auto-increment flag, a prefix, a suffix and a counter. Errors are
 * tracked in analytics and rethrown as SettingsLoadException.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using System;
using System.Reflection;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Registry
{
  public class SettingsJobDefaultsRegistryLoadRepository : ISettingsJobDefaultsLoadRepository
  {
    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
    private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

    public SettingsJobDefaultsRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
    {
      _lorlaLiaAnalytics = lorlaLiaAnalytics;
      _lorlaLiaEnvironment = lorlaLiaEnvironment;
    }

    public void LoadFromRegistry(ISettingsJobDefaults settingsJobDefaults)
    {
      if (settingsJobDefaults == null) throw new ArgumentNullException("settingsJobDefaults");
      try
      {
        var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;

        // Strings use a direct cast with an empty-string fallback, so a stored value that is not a
        // string throws into the catch, and a null becomes "".
        settingsJobDefaults.StartupJobReference = (string)rkApp.GetValue("StartupJobReference", "") ?? "";
        settingsJobDefaults.AutoIncrement = LorlaLiaConversion.ToBoolean(rkApp.GetValue("AutoIncrement", false));

        settingsJobDefaults.Prefix = (string) rkApp.GetValue("Prefix", "") ?? "";
        settingsJobDefaults.Suffix = (string) rkApp.GetValue("Suffix", "") ?? "";
        // The counter is read as a 64-bit integer and is 0 when absent.
        settingsJobDefaults.Counter = LorlaLiaConversion.ToInt64(rkApp.GetValue("Counter", 0));

      }
      catch (Exception exception)
      {
        _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
        throw new SettingsLoadException("Registry Path: " + exception.Message);
      }
    }
  }
}
