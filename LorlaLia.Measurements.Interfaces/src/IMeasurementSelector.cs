/*
 * Switches the active unit of measure, or resets to the default units.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IMeasurementSelector
    {
        void SwitchMeasurement(IApplicationMeasurement measurement);
        void SetDefaultMeasurements();


    }
}
