/*
 * Prism event with an untyped object payload, identified by its type.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestPromptInputItemAddEvent : CompositePresentationEvent<object>
    {
    }
}
