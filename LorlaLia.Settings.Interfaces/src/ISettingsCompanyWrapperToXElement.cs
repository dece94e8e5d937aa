namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCompanyWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
