using System.Globalization;
using LorlaLia.Core.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace Domain.Tests
{
    /// <summary>
    /// Optimizer settings as the settings file holds them: defaults are base-unit (millimetre) numbers in text.
    /// </summary>
    internal class FakeSettingsOptimizer : ISettingsOptimizer
    {
        public double BladeWidth { get; set; }
        public bool GroupByEdging { get; set; }
        public bool GroupByGrooving { get; set; }
        public bool GroupByHoles { get; set; }
        public bool GroupByLabeling { get; set; }
        public bool GroupBySize { get; set; }
        public int WastagePlacementType { get; set; }
        public int OptimizationNoStages { get; set; }
        public OptimizationLevels OptimizationLevel { get; set; }
        public int OptimizationType { get; set; }
        public bool OptimizationRandomSeed { get; set; }
        public double SheetTrimTop { get; set; }
        public double SheetTrimLeft { get; set; }
        public double SheetTrimBottom { get; set; }
        public double SheetTrimRight { get; set; }
        public bool ExcludeTrimFromCuttingPrice { get; set; }
        public DrawingPieceSymbolOption DrawingScreenPieceSymbolOption { get; set; }
        public DrawingPieceSymbolOption DrawingPrintPieceSymbolOption { get; set; }
        public string DefaultGroovingDepth { get; set; } = "8";
        public string DefaultGroovingOffset { get; set; } = "10";
        public string DefaultGroovingWidth { get; set; } = "4";
        public string DefaultHoleDepth { get; set; } = "12";
        public string DefaultHoleDiameter { get; set; } = "35";
    }

    /// <summary>
    /// Converters for a user who works in centimetres while base measures are millimetres.
    /// </summary>
    internal class CentimetreConverter : IConvertTextToMeasurement, IConvertMeasurementToText
    {
        public double Convert(string inputText) => ConvertTextToBaseMeasure(inputText);

        public double ConvertTextToSettingsMeasurement(string val) => double.Parse(val, CultureInfo.InvariantCulture);

        public double ConvertTextToBaseMeasure(string text) => double.Parse(text, CultureInfo.InvariantCulture) * 10;

        public string ConvertBaseMeasureToString(double baseMeasure) => (baseMeasure / 10).ToString(CultureInfo.InvariantCulture);

        public string ConvertBaseMeasureToString(double baseMeasure, MeasurementTypes measurementType) => ConvertBaseMeasureToString(baseMeasure);

        public string ConvertBaseAreaToString(double baseArea) => (baseArea / 100).ToString(CultureInfo.InvariantCulture);
    }
}
