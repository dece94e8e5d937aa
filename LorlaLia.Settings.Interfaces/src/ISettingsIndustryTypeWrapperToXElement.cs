namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsIndustryTypeWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
