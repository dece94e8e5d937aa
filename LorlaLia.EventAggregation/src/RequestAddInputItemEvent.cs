/*
 * Prism event whose payload is an IDisplayItem passed to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.EventAggregation
{
    public class RequestAddInputItemEvent : CompositePresentationEvent<IDisplayItem>
    {
    }
}
