/*
 * Declares a single parameterless Execute call for starting the application.
 */
namespace LorlaLia.Interfaces
{
    public interface IApplicationStartup
    {
        void Execute();
    }
}
