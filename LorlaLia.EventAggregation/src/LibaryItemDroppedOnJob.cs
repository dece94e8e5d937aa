/*
 * Prism event with no typed payload, identified only by its class.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class LibaryItemDroppedOnJob : CompositePresentationEvent<object>
    {
    }
}
