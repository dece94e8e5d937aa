/*
 * Turns base lengths and base areas into display text, and one length overload also takes the unit
 * type to format in.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IConvertMeasurementToText
    {
        string ConvertBaseMeasureToString(double baseMeasure);
        string ConvertBaseMeasureToString(double baseMeasure, MeasurementTypes measurementType);
        string ConvertBaseAreaToString(double baseArea);
    }
}
