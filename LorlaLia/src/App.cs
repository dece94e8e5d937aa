/*
 * The WPF application: reads the command line, builds the container and starts the program.
 * Exceptions that nothing else catches go to the registered global exception handler.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Autofac;
using LorlaLia.CLI.Implementations;

namespace LorlaLia
{
    public class App : Application, IApp
    {
        private IGlobalExceptionHandler _globalExceptionHandler;

        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var container = new ContainerFactory().Create(this, new CliGlobalOptions(e.Args));
            _globalExceptionHandler = container.Resolve<IGlobalExceptionHandler>();
            DispatcherUnhandledException += OnDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += (sender, args) => _globalExceptionHandler.Handle((Exception)args.ExceptionObject);

            var application = container.Resolve<ILorlaLiaApplication>();
            application.SubscribeToWindowReload();
            application.ApplicationStartup(e, new CliStartupActions(e.Args));
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            _globalExceptionHandler.Handle(e.Exception);
            e.Handled = true;
        }
    }
}
