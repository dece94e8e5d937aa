/*
 * Prism publish-subscribe event with an untyped object payload for unit-type changes.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Settings
{
    public class UnitTypeChangedEvent : CompositePresentationEvent<object>
    {
    }
}
