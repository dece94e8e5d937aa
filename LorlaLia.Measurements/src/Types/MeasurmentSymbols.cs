/*
 * Holds fixed unit symbols (inch mark, foot mark, mm and cm), set once in the constructor and
 * read-only from outside because the setters are private.
 */
namespace LorlaLia.Measurements.Types
{
    public class MeasurmentSymbols
    {
        public MeasurmentSymbols()
        {
            InchesSymbol = "\"";
            FeetSymbol = "'";
            MillimetersSymbol = "mm";
            CentimetersSymbol = "cm";
        }

        public string InchesSymbol { get; private set; }
        public string FeetSymbol { get; private set; }
        public string MillimetersSymbol { get; private set; }
        public string CentimetersSymbol { get; private set; }
    }
}
