/*
 * Prism event with an object payload, retrieved with GetEvent by its type.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class PrintReportEvent : CompositePresentationEvent<object>
    {
    }
}
