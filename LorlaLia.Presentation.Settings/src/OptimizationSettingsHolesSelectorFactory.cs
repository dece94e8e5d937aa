using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsHolesSelectorFactory : IOptimizationSettingsHolesSelectorFactory
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;

        public OptimizationSettingsHolesSelectorFactory(ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification)
        {
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizer = settingsOptimizer;
        }

        public void ShowDialog()
        {
            var dlg =
            new OptimizationSettingsHolesSelectorView
                {
                    DataContext = new OptimizationSettingsHolesSelectorViewModel(_settingsOptimizer, _optimizationSettingsChangedNotification)
                };

            var result = dlg.ShowDialogModal();
        }
    }
}
