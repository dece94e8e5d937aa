/*
 * Prism event type; the payload is untyped, declared only as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class PrintLabelEvent : CompositePresentationEvent<object>
    {
    }
}
