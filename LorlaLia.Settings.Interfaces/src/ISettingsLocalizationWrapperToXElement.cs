namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLocalizationWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
