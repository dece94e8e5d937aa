using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestSwitchSelectedTabOnJob : CompositePresentationEvent<int>
    {
    }
}
