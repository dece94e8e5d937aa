/*
 * Prism event type with an object payload, obtained through GetEvent.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class InputPanelWidth1ChangeEvent : CompositePresentationEvent<object>
    {
    }
}
