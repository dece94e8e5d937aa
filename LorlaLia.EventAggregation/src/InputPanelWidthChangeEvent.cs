/*
 * Empty Prism event class used as a key, with an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class InputPanelWidthChangeEvent : CompositePresentationEvent<object>
    {
    }
}
