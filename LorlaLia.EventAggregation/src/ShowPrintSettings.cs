using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class ShowPrintSettings : CompositePresentationEvent<object>
    {
    }
}
