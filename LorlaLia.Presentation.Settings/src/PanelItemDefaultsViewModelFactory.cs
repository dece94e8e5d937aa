/*
 * Shows the panel-item defaults dialog and saves its results. ShowDialog builds a fresh
 * PanelItemDefaultsViewModel from the injected settings and binds it to a PanelItemDefaultsView.
 * It waits for the modal window to close, then copies length, width, edging and rotation back into
 * IInputItemPanelSettings. The view model works on copies, so the settings change only after the
 * window closes.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Presentation.Settings
{
    public class PanelItemDefaultsViewModelFactory : IPanelItemDefaultsViewModelFactory
    {
        private readonly IInputItemPanelSettings _inputItemPanelSettings;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;

        public PanelItemDefaultsViewModelFactory(IInputItemPanelSettings inputItemPanelSettings, ISettingsMiscWrapper settingsMiscWrapper, ILorlaLiaEnvironment lorlaLiaEnvironment, IWebBrowserService webBrowserService)
        {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _inputItemPanelSettings = inputItemPanelSettings;
            _settingsMiscWrapper = settingsMiscWrapper;
        }

        /// <summary>
        /// This constructor leaves all four dependencies unset; ShowDialog needs them supplied
        /// through the other constructor.
        /// </summary>
        public PanelItemDefaultsViewModelFactory()
        {
            
        }

        public void ShowDialog()
        {
            var viewModel = new PanelItemDefaultsViewModel(_inputItemPanelSettings, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            var dialogView = new PanelItemDefaultsView { DataContext = viewModel };
            var response = dialogView.ShowDialogModal();

            // The copy runs after every close of the window, so edits made in the window are kept
            // however it was closed.
            _inputItemPanelSettings.MinPieceLength = viewModel.MinPieceLength;
            _inputItemPanelSettings.MinPieceWidth = viewModel.MinPieceWidth;
            _inputItemPanelSettings.PieceEdgingType = viewModel.PieceEdgingType;
            // The enum is cast back to the int form the settings store, the reverse of the cast in
            // the view model constructor.
            _inputItemPanelSettings.PieceRotationType = (int) viewModel.PieceRotationType;
        }
    }
}
