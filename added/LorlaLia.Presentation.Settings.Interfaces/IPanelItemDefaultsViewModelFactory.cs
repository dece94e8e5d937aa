namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IPanelItemDefaultsViewModelFactory
    {
        void ShowDialog();
    }
}
