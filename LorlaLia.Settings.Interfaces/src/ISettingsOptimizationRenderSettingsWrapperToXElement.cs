namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsOptimizationRenderSettingsWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
