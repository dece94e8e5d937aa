/*
 * Runs startup with command-line actions and subscribes to main-window reload requests.
 */
using System.Windows;
using LorlaLia.CLI.Implementations;

namespace LorlaLia
{
    public interface ILorlaLiaApplication
    {
        void ApplicationStartup(StartupEventArgs e, CliStartupActions cliStartupActions);
        void SubscribeToWindowReload();
    }
}
