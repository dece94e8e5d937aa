/*
 * Aggregator event with an object payload, obtained through GetEvent by type.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestChangeToInputItemsTabEvent : CompositePresentationEvent<object>
    {
    }
}
