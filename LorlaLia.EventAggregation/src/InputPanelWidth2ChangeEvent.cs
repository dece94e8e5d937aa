/*
 * Aggregator event type whose payload is typed only as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class InputPanelWidth2ChangeEvent : CompositePresentationEvent<object>
    {
    }
}
