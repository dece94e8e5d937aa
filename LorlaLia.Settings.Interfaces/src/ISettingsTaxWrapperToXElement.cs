namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsTaxWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
