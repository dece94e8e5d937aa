namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IOptimizationSettingsHolesSelectorFactory
    {
        void ShowDialog();
    }
}
