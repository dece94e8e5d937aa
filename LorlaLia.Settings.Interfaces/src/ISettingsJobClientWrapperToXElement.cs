namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsJobClientWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
