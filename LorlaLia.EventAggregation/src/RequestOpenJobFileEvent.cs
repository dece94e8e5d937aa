/*
 * Prism event that delivers an IOpenFileRequestSettings payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Interfaces;

namespace LorlaLia.EventAggregation
{
    public class RequestOpenJobFileEvent : CompositePresentationEvent<IOpenFileRequestSettings>
    {
    }
}
