/*
 * Describes one selectable unit by its display name, base denominator, sample text and unit type.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IApplicationMeasurement
    {
        string Name { get; set; }
        long BaseDenominator { get; set; }
        string Example { get; set; }
        MeasurementTypes MeasurementType { get; set; }


    }
}
