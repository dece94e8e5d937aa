/*
 * Prism event with an object payload, despite importing the optimiser interfaces.
 */
using LorlaLia.Optimize.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyJobMaterialsChanged : CompositePresentationEvent<object>
    {
    }
}
