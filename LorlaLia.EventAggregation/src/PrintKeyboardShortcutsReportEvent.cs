using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class PrintKeyboardShortcutsReportEvent : CompositePresentationEvent<object>
    {
    }
}
