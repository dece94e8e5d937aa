namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IEdgingItemDefaultsViewModelFactory
    {
        void ShowDialog();
    }
}
