/*
 * Switches the shutdown mode between closing the main window and explicit shutdown, and reports
 * whether the main-window mode is off.
 */
namespace LorlaLia.Interfaces
{
    public interface IApplicationShutdownMode
    {
        void MakeShutdownModeOnMainWindowClose();

        void MakeShutdownModeExplicit();

        bool IsShutdownModeWhenMainWindowIsClosedDisabled();
    }
}
