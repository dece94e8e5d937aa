namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsOptimizerWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
