/*
 * Parses centimetre text into millimetres and formats millimetres back as centimetres.
 * ConvertTextToMeasurement returns the same millimetre value as the base conversion, not
 * centimetres.
 */
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Measurements.Types
{
    public class Centimeters : IMeasurement
    {
        public double ConvertTextToBaseMeasure(string millimeters)
{
   var remainderText = millimeters;
   if (remainderText.Trim().Length == 0)
      return 0;

   // The "centi" plus symbol form is stripped before the bare symbol, so no leftover "centi"
   // reaches the parser.
   remainderText = remainderText.ToLower().Replace("centi" + Resources.SymbolCentimeters, "");
   remainderText = remainderText.ToLower().Replace(Resources.SymbolCentimeters, "");

   var value = LorlaLiaConversion.ToDouble(remainderText);
   return value * 10.0; // millimeters = CentiMeters * 10
}


       public double ConvertTextToMeasurement(string measurementText)
       {
          return ConvertTextToBaseMeasure(measurementText);
       }


       public string ConvertBaseMeasureToText(double baseMeasure)
{
   var baseasedOnMetric = baseMeasure * 0.1;  // centimeters = Millimeters * 0.1

   // Shows up to four decimals with trailing zeros dropped, so 125 mm gives 12.5 followed by the
   // symbol.
   return string.Format("{0:0.####}{1}",
      baseasedOnMetric,
      Resources.SymbolCentimeters);
}

    }
}
