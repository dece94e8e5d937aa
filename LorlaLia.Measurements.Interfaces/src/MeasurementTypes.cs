/*
 * Identifies each supported unit by an explicit number. The numbers skip 2 and 5, so they cannot
 * serve as contiguous indexes.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public enum MeasurementTypes
    {
        Millimeters = 1,
        InchesBase32 = 3,
        Generic = 4,
        InchesDecimal = 6,
        Centimeters = 7,
        FeetBase32 = 8,
        FeetDecimal = 9,
    }
}
