/*
 * Aggregator event with an object payload and no members of its own.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class DisplayMassChangesOptions : CompositePresentationEvent<object>
    {
    }
}
