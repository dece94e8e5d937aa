/*
 * Declares creation of a blank settings file, with no arguments.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsFileCreator
    {
        void CreateBlank();
    }
}
