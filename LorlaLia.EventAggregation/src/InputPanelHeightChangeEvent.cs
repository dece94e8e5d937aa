/*
 * Payload-agnostic Prism event, whose class serves as the aggregator lookup key.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class InputPanelHeightChangeEvent : CompositePresentationEvent<object>
    {
    }
}
