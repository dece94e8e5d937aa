namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface IOptimizationSettingsFontSelectorFactory
    {
        void ShowDialog();
    }
}
