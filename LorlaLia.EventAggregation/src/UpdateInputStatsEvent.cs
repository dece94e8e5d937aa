/*
 * Prism event, identified by its type, that carries an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class UpdateInputStatsEvent : CompositePresentationEvent<object>
    {
    }
}
