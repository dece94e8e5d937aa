namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsSummaryWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
