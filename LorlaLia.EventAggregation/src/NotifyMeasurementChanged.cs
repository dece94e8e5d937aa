/*
 * Prism event whose payload is an IApplicationMeasurement passed to its subscribers.
 */
using LorlaLia.Measurements.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyMeasurementChanged : CompositePresentationEvent<IApplicationMeasurement>
    {
    }
}
