/*
 * Maps a unit type value to its full unit description.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IUnitTypeToMeasurementConverter
    {
        IApplicationMeasurement Convert(MeasurementTypes measurementTypes);
    }
}
