/*
 * Declares a single call that sets up event subscriptions.
 */
namespace LorlaLia.Interfaces
{
    public interface IGlobalEvents
    {
        void SubscribeEvents();
    }
}
