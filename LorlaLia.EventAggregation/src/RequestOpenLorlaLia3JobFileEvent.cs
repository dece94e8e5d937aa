/*
 * Prism event whose payload is an IOpenFileRequestSettings passed to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Interfaces;

namespace LorlaLia.EventAggregation
{
    public class RequestOpenLorlaLia3JobFileEvent : CompositePresentationEvent<IOpenFileRequestSettings>
    {
    }
}
