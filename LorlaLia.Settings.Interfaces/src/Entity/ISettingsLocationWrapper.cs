/*
 * Holds a custom settings file location and a separate location for application start. Each one
 * has its own on/off switch.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    public interface ISettingsLocationWrapper
    {
        string CustomSettingsFileLocation { get; set; }

        string CustomSettingsLocationApplicationStart { get; set; }

        bool UseCustomSettingsLocation { get; set; }

        bool UseCustomSettingsLocationApplicationStart { get; set; }
    }
}
