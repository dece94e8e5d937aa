/*
 * Aggregator event with an object payload and an empty class body.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifySummarySettingsChanged : CompositePresentationEvent<object>
    {
    }
}
