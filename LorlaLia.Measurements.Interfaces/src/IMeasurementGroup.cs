/*
 * Exposes a matching pair of converters, one from text to measurement and one from measurement to
 * text.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IMeasurementGroup
    {
        IConvertMeasurementToText ConvertMeasurementToText { get; }
        IConvertTextToMeasurement ConvertTextToMeasurement { get; }       

    }
}
