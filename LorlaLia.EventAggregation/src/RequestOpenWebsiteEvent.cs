/*
 * Prism event whose payload names the web page to open and the label of the link that asked for it.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOpenWebsiteEvent : CompositePresentationEvent<RequestOpenWebsiteEventArgs>
    {
    }
}
