/*
 * Prism event keyed by its type, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class InputPanelLength1ChangeEvent : CompositePresentationEvent<object>
    {
    }
}
