namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsTermsAndConditionsWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
