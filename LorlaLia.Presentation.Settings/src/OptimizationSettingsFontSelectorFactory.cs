/*
 * Shows the font selector dialog on demand. The constructor only stores the three injected
 * services. Each ShowDialog call creates a new view and view model, passes the stored services to
 * the view model, sets it as the view's DataContext, and then opens the window through
 * ShowDialogModal.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsFontSelectorFactory : IOptimizationSettingsFontSelectorFactory
    {
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IPromptDialog _promptDialog;
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;

        public OptimizationSettingsFontSelectorFactory(
                IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
                ISettingsOptimizationRender settingsOptimizationRender,
                IPromptDialog promptDialog)
        {
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizationRender = settingsOptimizationRender;
        }

        /// <summary>
        /// A new view and view model are built on every call, so no dialog state carries over from
        /// one opening to the next.
        /// </summary>
        public void ShowDialog()
        {
            var view = new OptimizationSettingsFontSelectorView();

            // The view model takes the services in a different order from this factory's
            // constructor: notification first, then render settings, then prompt dialog.
            var viewModel = new OptimizationSettingsFontSelectorViewModel(_optimizationSettingsChangedNotification, _settingsOptimizationRender, _promptDialog);

            view.DataContext = (OptimizationSettingsFontSelectorViewModel) viewModel;
            view.ShowDialogModal();
        }
    }
}
