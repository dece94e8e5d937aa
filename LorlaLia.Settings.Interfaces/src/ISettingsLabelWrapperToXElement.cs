namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLabelWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
