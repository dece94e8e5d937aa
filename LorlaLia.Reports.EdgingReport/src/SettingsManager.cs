using System.Configuration;

namespace LorlaLia.Settings
{
    /// <summary>
    /// Settings read from the program's configuration file; a setting that is missing there is off.
    /// </summary>
    internal static class SettingsManager
    {
        public static bool EnableEdgingReport
        {
            get
            {
                bool enabled;
                return bool.TryParse(ConfigurationManager.AppSettings["EnableEdgingReport"], out enabled) && enabled;
            }
        }
    }
}
