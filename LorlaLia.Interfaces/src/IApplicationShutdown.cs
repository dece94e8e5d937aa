/*
 * Declares a single parameterless Execute call for shutting the application down.
 */
namespace LorlaLia.Interfaces
{
    public interface IApplicationShutdown
    {
        void Execute();
    }
}
