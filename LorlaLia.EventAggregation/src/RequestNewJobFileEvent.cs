/*
 * Prism event whose payload is a single string supplied by the publisher.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestNewJobFileEvent : CompositePresentationEvent<string>
    {
    }
}
