/*
 * Declares a single call that gets settings on first-time startup.
 */
namespace LorlaLia.Interfaces.Services
{
    public interface IStartupFirstTime
    {
        void FirstTimeStartupGetSettings();
    }
}
