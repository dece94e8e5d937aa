/*
 * Declares where settings files are kept: two custom location strings, each paired with a flag
 * saying whether that location is used.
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
