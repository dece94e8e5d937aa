namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCsvToXElement : ISettingsWrapperToXElement
    {
    }
}
