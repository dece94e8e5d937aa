/*
 * Prism event with an object payload, retrieved with GetEvent by its class.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyJobFileSaveStateChanged : CompositePresentationEvent<object>
    {
    }
}
