using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    /// <summary>
    /// This event is a notification event that triggers the viewer to display
    /// the help about form.
    /// </summary>
    public class ShowHelpAboutFormEvent : CompositePresentationEvent<object>
    {
    }
}
