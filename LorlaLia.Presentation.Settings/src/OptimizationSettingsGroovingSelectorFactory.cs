/*
 * Opens the grooving settings dialog modally. Each ShowDialog call builds a new view and a new
 * view model from the injected optimizer settings and change notification, so every opening starts
 * from the stored values. The view model decides what to save, and callers reach this class
 * through the IOptimizationSettingsGroovingSelectorFactory interface.
 */
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsGroovingSelectorFactory : IOptimizationSettingsGroovingSelectorFactory
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;

        public OptimizationSettingsGroovingSelectorFactory(ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification)
        {
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizer = settingsOptimizer;
        }

        public void ShowDialog()
        {
            var dlg =
            new OptimizationSettingsGroovingSelectorView
                {
                    DataContext = new OptimizationSettingsGroovingSelectorViewModel(_settingsOptimizer, _optimizationSettingsChangedNotification)
                };

            var result = dlg.ShowDialogModal();
        }
    }
}
