/*
 * Backs the hint that offers the optimization time settings. It reports whether the configured
 * optimization level is below the best, and it exposes a command that asks the injected request
 * service to show the time settings. Both services arrive through the constructor and are only
 * read afterwards.
 */
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsRenderOptimizationSettingsViewModel : ViewModelBase
    {
        private readonly ISettingsOptimizer settingsOptimizer;
        private readonly IShowOptimizationTimeSettingsRequest showOptimizationTimeSettingsRequest;

        public TabOptimizedResultsRenderOptimizationSettingsViewModel(ISettingsOptimizer settingsOptimizer,
            IShowOptimizationTimeSettingsRequest showOptimizationTimeSettingsRequest)
        {
            this.settingsOptimizer = settingsOptimizer;
            this.showOptimizationTimeSettingsRequest = showOptimizationTimeSettingsRequest;

            // The command is always executable and ignores its parameter.
            OptimizationSettingsTimeCommand = new DelegateCommand<object>(param => ShowOptimizationTimeSettingsChanged(),
                                           param => true );
        }

        private void ShowOptimizationTimeSettingsChanged()
        {
            showOptimizationTimeSettingsRequest.ShowOptimizationTimeSettings();
        }

        /// <summary>
        /// The level is read from the settings on every get, and this class raises no
        /// PropertyChanged for it.
        /// </summary>
        public bool NotMaxOptimizationLevel {get { return settingsOptimizer.OptimizationLevel != OptimizationLevels.Best; }}
        public DelegateCommand<object> OptimizationSettingsTimeCommand { get; private set; }
    }
}
