/*
 * Prism event whose payload is a single string given by the publisher.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOpenWebsiteEvent : CompositePresentationEvent<string>
    {
    }
}
