namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IPrintSettingsViewDialogFactory
    {
        void Create();
    }
}
