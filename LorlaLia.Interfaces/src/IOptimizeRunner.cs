/*
 * Declares a single call that starts listening for an event request.
 */
namespace LorlaLia.Interfaces
{
    public interface IOptimizeRunner
    {
        void StartListeningForEventRequest();
    }
}
