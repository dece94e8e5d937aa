/*
 * Empty Prism event subclass whose payload is typed only as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyJobInputItemsChanged : CompositePresentationEvent<object>
    {
    }
}
