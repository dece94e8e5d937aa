using System;
using System.ComponentModel;
using System.Windows;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces;
using LorlaLia.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia
{
    /// <summary>
    /// Keeps the main window. A reload (after a change of theme, language or units) saves the
    /// settings and puts a new main window in place of the old one without ending the program.
    /// Closing the main window asks to save the job first, and saves the settings.
    /// </summary>
    public class WindowReloadEvents : IWindowReloadEvents
    {
        private readonly Lazy<IMainViewFactory> _mainViewFactory;
        private readonly IApplicationShutdownMode _applicationShutdownMode;
        private readonly ISettingsRepositoryWriter _settingsRepositoryWriter;
        private readonly Lazy<SaveJobBeforeContinuingService> _saveJobBeforeContinuingService;
        private WindowBase _mainView;
        private bool _reloading;

        public WindowReloadEvents(Lazy<IMainViewFactory> mainViewFactory, IApplicationShutdownMode applicationShutdownMode,
            ISettingsRepositoryWriter settingsRepositoryWriter, Lazy<SaveJobBeforeContinuingService> saveJobBeforeContinuingService)
        {
            _mainViewFactory = mainViewFactory;
            _applicationShutdownMode = applicationShutdownMode;
            _settingsRepositoryWriter = settingsRepositoryWriter;
            _saveJobBeforeContinuingService = saveJobBeforeContinuingService;
        }

        public void SetMainView(WindowBase mainView)
        {
            _mainView = mainView;
        }

        public void Reload()
        {
            _settingsRepositoryWriter.Save();
            _reloading = true;
            _applicationShutdownMode.MakeShutdownModeExplicit();
            var oldView = _mainView;
            var mainView = _mainViewFactory.Value.Create(MainViewClosing);
            SetMainView(mainView);
            Application.Current.MainWindow = mainView;
            mainView.Show();
            oldView?.Close();
            _applicationShutdownMode.MakeShutdownModeOnMainWindowClose();
            _reloading = false;
        }

        public void MainViewClosing(object sender, CancelEventArgs e)
        {
            if (_reloading)
                return;

            e.Cancel = !_saveJobBeforeContinuingService.Value.CanContinue();
            if (!e.Cancel)
                _settingsRepositoryWriter.Save();
        }
    }
}
