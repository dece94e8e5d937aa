/*
 * Turns entered text into numbers, either as a base measurement or as a measurement in the
 * settings unit.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IConvertTextToMeasurement
    {
        double Convert(string inputText);
        double ConvertTextToSettingsMeasurement(string val);
        double ConvertTextToBaseMeasure(string text);


    }
}
