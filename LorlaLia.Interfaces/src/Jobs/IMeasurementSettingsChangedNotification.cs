/*
 * Announces a measurement settings change, passing the application measurement.
 */
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IMeasurementSettingsChangedNotification
    {
        void Notify(IApplicationMeasurement applicationMeasurement);
    }
}
