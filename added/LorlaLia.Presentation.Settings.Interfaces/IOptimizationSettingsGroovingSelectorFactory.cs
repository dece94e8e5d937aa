namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IOptimizationSettingsGroovingSelectorFactory
    {
        void ShowDialog();
    }
}
