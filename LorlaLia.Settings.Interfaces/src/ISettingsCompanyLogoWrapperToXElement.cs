namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCompanyLogoWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
