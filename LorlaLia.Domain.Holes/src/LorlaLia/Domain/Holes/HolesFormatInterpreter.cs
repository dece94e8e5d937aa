/*
 * Reads one hole's comma-separated fields by position (X, Y, depth, diameter) and turns each into
 * a base-measure double. A field that is absent, empty or holds no digit is replaced by a default.
 * X and Y take their default from the embedded string table, while depth and diameter take theirs
 * from settings. The default is converted from a base value to text and back, so every result
 * passes through the same text-to-measure conversion.
 */
using System;
using System.Linq;
using Embedded;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Holes
{
    public class HolesFormatInterpreter : IHolesFormatInterpreter
    {
        private readonly ISettingsOptimizer _settings;

        private readonly IConvertTextToMeasurement _convertTextToMeasurement;

        private readonly IConvertMeasurementToText _convertMeasurementToText;

        /// <summary>
        /// Zero-based field positions within one hole's comma-separated text.
        /// </summary>
        private const int XSymbol = 0;

        private const int YSymbol = 1;

        private const int ZSymbol = 2;

        private const int DiameterSymbol = 3;

        public HolesFormatInterpreter(ISettingsOptimizer settings, IConvertTextToMeasurement convertTextToMeasurement, IConvertMeasurementToText convertMeasurementToText)
        {
            _settings = settings;
            _convertMeasurementToText = convertMeasurementToText;
            _convertTextToMeasurement = convertTextToMeasurement;
        }

        public double GetX(string input)
        {
            var defaultData = StringTable.ReadString(1);

            return GetValueByType(XSymbol, input, defaultData);
        }

        public double GetY(string input)
        {
            var defaultData = StringTable.ReadString(1);

            return GetValueByType(YSymbol, input, defaultData);
        }

        public double GetZ(string input)
        {
            var defaultData = _settings.DefaultHoleDepth;

            return GetValueByType(ZSymbol, input, defaultData);
        }

        public double GetDiameter(string input)
        {
            var defaultData = _settings.DefaultHoleDiameter;

            return GetValueByType(DiameterSymbol, input, defaultData);
        }

        /// <summary>
        /// The first parameter is the field index, whatever its name. For "5,,7", index 1 finds an
        /// empty field and index 3 finds no field, so both use the default.
        /// </summary>
        private double GetValueByType(int xSymbol, string data, string defaultData)
        {
            var replacementValue = _convertMeasurementToText.ConvertBaseMeasureToString(Convert.ToDouble(defaultData));

            var unsplittedData = data.Split(',');

            var value = replacementValue;
            if (unsplittedData.Skip(xSymbol).Any())
                value = string.IsNullOrEmpty(unsplittedData.Skip(xSymbol).First()) ? replacementValue : unsplittedData.Skip(xSymbol).First();

            // A value with no digit at all, such as "abc", falls back to the default. A value with
            // any digit goes to the converter unchanged.
            return !value.Any(char.IsDigit)
                       ? _convertTextToMeasurement.ConvertTextToBaseMeasure(replacementValue)  
                       : _convertTextToMeasurement.ConvertTextToBaseMeasure(value);
        }
    }
}
