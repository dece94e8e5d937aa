/*
 * Parses text into a base measure or a unit measure, and formats a base measure back into text.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IMeasurement
    {
        double ConvertTextToBaseMeasure(string measurementText);
        double ConvertTextToMeasurement(string measurementText);
        string ConvertBaseMeasureToText(double baseMeasure);
    }
}
