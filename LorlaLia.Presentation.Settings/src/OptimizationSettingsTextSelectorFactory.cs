/*
 * Opens the settings dialog for dimension and label text. Each ShowDialog call builds a new view
 * with a new view model from the four injected services, so the dialog always starts from the
 * values currently stored. The view is shown through ShowDialogModal, and saving and notifying are
 * left to the view model.
 */
using System.Windows;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsTextSelectorFactory
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IPromptDialog _promptDialog;
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;

        public OptimizationSettingsTextSelectorFactory(ISettingsLocalization settingsLocalization,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            ISettingsOptimizationRender settingsOptimizationRender,
            IPromptDialog promptDialog)
        {
            _settingsLocalization = settingsLocalization;
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizationRender = settingsOptimizationRender;
        }

        public void ShowDialog()
        {
            // The view model is set as DataContext inside the initializer, before the window is
            // shown, so bindings resolve against it on first display.
            var dlg =
            new OptimizationSettingsTextSelectorView
                {
                    DataContext = new OptimizationSettingsTextSelectorViewModel(_settingsLocalization, _optimizationSettingsChangedNotification, _settingsOptimizationRender, _promptDialog)

                };

            var result = dlg.ShowDialogModal();
        }

    }
}
