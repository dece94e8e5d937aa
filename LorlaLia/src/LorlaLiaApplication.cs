/*
 * Starts the application in a fixed order. It attaches global listeners, gives the command line
 * runner its startup actions, runs the commands that do not need the UI and then the startup
 * steps. It then creates and shows the main window, followed by licence notices and, outside the
 * business edition, the about window. Report fonts load and the update check runs afterwards on a
 * thread-pool task that is not awaited, so they do not hold up the window. Failures are passed to
 * the exception handler. The UI-dependent command line run happens later, from the main view
 * model, once all four tabs exist.
 */
using System.Threading.Tasks;
using System.Windows;
using LorlaLia.CLI.Implementations;
using LorlaLia.Core.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Versioning.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia
{
    public class LorlaLiaApplication : ILorlaLiaApplication
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationStartup _applicationStartup;
        private readonly IGlobalEvents _globalEvents;
        private readonly IOptimizeRunner _optimizeRunner;
        private readonly IMainViewFactory _mainViewFactory;
        private readonly IWindowReloadEvents _windowReloadEvents;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILicenseNotifier _licenseNotifier;
        private readonly IReportFontLoader _reportFontLoader;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly IVersionService _versionService;
        private readonly CommandLineRunner _commandLineRunner;
        
        public LorlaLiaApplication(IMainViewFactory mainViewFactory, IApplicationStartup applicationStartup,
            IGlobalEvents globalEvents, IOptimizeRunner optimizeRunner, IEventAggregator eventAggregator,
            IWindowReloadEvents windowReloadEvents, ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILicenseNotifier licenseNotifier, IReportFontLoader reportFontLoader,
            IExceptionHandler exceptionHandler, IVersionService versionService, CommandLineRunner commandLineRunner)
        {
            _mainViewFactory = mainViewFactory;
            _applicationStartup = applicationStartup;
            _globalEvents = globalEvents;
            _optimizeRunner = optimizeRunner;
            _eventAggregator = eventAggregator;
            _windowReloadEvents = windowReloadEvents;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _licenseNotifier = licenseNotifier;
            _reportFontLoader = reportFontLoader;
            _exceptionHandler = exceptionHandler;
            _versionService = versionService;
            _commandLineRunner = commandLineRunner;
        }

        public void ApplicationStartup(StartupEventArgs e, CliStartupActions cliStartupActions)
        {
            // Listeners are attached before any later step, so events those steps publish reach
            // them.
            SubscribeToGlobalEvents();
            // The startup actions are handed over before the runner executes anything.
            _commandLineRunner.SetStartupActions(cliStartupActions);
            _commandLineRunner.ExecuteUiIndependentCommands();
            ExecuteStartupSteps();
            ShowApplication(e);
            
            // Runs after the main window has been shown. Exceptions are handled inside the method
            // rather than by the caller.
            Task.Run(LoadNonCriticalDependencies);
        }

        private void LoadNonCriticalDependencies()
        {
            // Only ReportFontLoadErrorException is caught here, and its own message is reported.
            try
            {
                _reportFontLoader.Load();
            }
            catch (ReportFontLoadErrorException exception)
            {
                _exceptionHandler.HandleWithCustomMessage(exception, exception.Message);
            }

            // Any exception from the update check is caught and reported, so a failed check does
            // not end the task.
            try
            {
                _versionService.CheckForUpdate();
            }
            catch (System.Exception exception)
            {
                _exceptionHandler.HandleWithCustomMessage(exception, exception.Message);
            }
        }

        /// <summary>
        /// Not called from ApplicationStartup. Each reload request is passed to the window reload
        /// events.
        /// </summary>
        public void SubscribeToWindowReload()
        {
            _eventAggregator.GetEvent<RequestReloadMainWindowEvent>().Subscribe(x => _windowReloadEvents.Reload());
        }

        private void ShowApplication(StartupEventArgs e)
        {
            ShowMainView(e);

            // The about window opens through an event once the main view has been attempted.
            if (!_lorlaLiaEnvironment.IsBusinessEditionActive)
                ShowAboutLorlaLiaWindow();
        }

        private void ShowMainView(StartupEventArgs e)
        {
            try
            {
                // The view receives the reload events' closing handler and the raw command-line
                // arguments.
                var mainView = _mainViewFactory.Create(_windowReloadEvents.MainViewClosing, e.Args);

                var wrapper = new WindowBaseWrapper(mainView);
                // The wrapper is registered before Show, so the reload logic has the window from
                // the moment it is visible.
                _windowReloadEvents.SetMainView(wrapper);
                mainView.Show();

                // Licence problems are reported only after the window is visible.
                _licenseNotifier.NotifyUsersIfAnyLicensingProblems();
            }
            catch (System.Exception ex)
            {
                // Any failure while creating or showing the view is reported with a composed
                // message, and startup then goes on to the about window check.
                _exceptionHandler.HandleWithCustomMessage(ex,
                    Resources.ErrorCreatingMainView + Resources.Dash + Resources.MainViewError + " - " + ex.Message);
            }
        }

        private void ShowAboutLorlaLiaWindow()
        {
            _eventAggregator.GetEvent<ShowHelpAboutFormEvent>().Publish(null);
        }

        private void ExecuteStartupSteps()
        {
            _applicationStartup.Execute();
        }

        private void SubscribeToGlobalEvents()
        {
            _optimizeRunner.StartListeningForEventRequest();
            _globalEvents.SubscribeEvents();
        }
    }
}
