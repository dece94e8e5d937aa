namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsJobDefaultsToXElement : ISettingsWrapperToXElement
    {
    }
}
