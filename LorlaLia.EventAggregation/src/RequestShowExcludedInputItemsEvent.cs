using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestShowExcludedInputItemsEvent : CompositePresentationEvent<object>
    {
    }
}
