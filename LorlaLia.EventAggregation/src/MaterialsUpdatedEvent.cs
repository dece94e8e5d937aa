using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    /// <summary>
    /// Ment to be fired when the material list has changed.
    /// </summary>
    public class MaterialsUpdatedEvent : CompositePresentationEvent<object>
    {
    }
}
