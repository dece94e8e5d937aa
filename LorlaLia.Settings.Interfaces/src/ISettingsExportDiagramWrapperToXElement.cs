namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsExportDiagramWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
