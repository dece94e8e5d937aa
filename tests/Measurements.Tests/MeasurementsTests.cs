using System;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Measurements.Maths;
using LorlaLia.Measurements.Types;
using Xunit;

namespace Measurements.Tests
{
    public class MeasurementsTests
    {
        private const double Inch = 25.4;

        private readonly FakeSettingsLocalization _settings = new FakeSettingsLocalization(MeasurementTypes.InchesBase32);
        private readonly MeasurementConverter _converter;
        private readonly IMeasurementGroup _measurements;

        public MeasurementsTests()
        {
            _converter = new MeasurementConverter(_settings);
            _measurements = new MeasurementGroup(new ConvertMeasurementToText(_settings, _converter), new ConvertTextToMeasurement(_settings));
        }

        private string Write(double millimetres, MeasurementTypes unit)
        {
            _settings.MeasurementType = unit;
            return _measurements.ConvertMeasurementToText.ConvertBaseMeasureToString(millimetres);
        }

        private double Read(string text, MeasurementTypes unit)
        {
            _settings.MeasurementType = unit;
            return _measurements.ConvertTextToMeasurement.ConvertTextToBaseMeasure(text);
        }

        [Fact]
        public void LengthInMillimetres_ShownAsFractionalInches_ReadsBack_AndAreasFollowTheActiveUnit()
        {
            var text = Write(68.2625, MeasurementTypes.InchesBase32);

            Assert.Equal("2 11 / 16\"", text);
            Assert.Equal(68.2625, Read(text, MeasurementTypes.InchesBase32), 6);
            Assert.Equal(2.6875, _measurements.ConvertTextToMeasurement.ConvertTextToSettingsMeasurement(text), 6);

            Assert.Equal("4in", _measurements.ConvertMeasurementToText.ConvertBaseAreaToString(4 * 645.16));
            _settings.MeasurementType = MeasurementTypes.FeetDecimal;
            Assert.Equal("2ft", _measurements.ConvertMeasurementToText.ConvertBaseAreaToString(2 * 92903.04));
            Assert.Equal(10.7639104, _converter.SquareMeterToSquareFoot(1), 6);
        }

        [Fact]
        public void FractionalInches_RoundToTheNearestThirtySecond_AndReduce()
        {
            Assert.Equal("11 / 32\"", Write(Inch / 3, MeasurementTypes.InchesBase32));
            Assert.Equal("1 / 2\"", Write(Inch / 2, MeasurementTypes.InchesBase32));
            Assert.Equal("1\"", Write(Inch * 0.99, MeasurementTypes.InchesBase32));
            Assert.Equal("3 15 / 16\"", Write(100, MeasurementTypes.InchesBase32));
            Assert.Equal(Inch * 11 / 32, Read("11 / 32\"", MeasurementTypes.InchesBase32), 6);
        }

        [Fact]
        public void FeetAndInches_AreWrittenAsWholeFeetAndInches_AndTypedFormsRead()
        {
            Assert.Equal("001' 6 1 / 2\"", Write(18.5 * Inch, MeasurementTypes.FeetBase32));
            Assert.Equal("1' 6.5\"", Write(18.5 * Inch, MeasurementTypes.FeetDecimal));
            Assert.Equal(18.5 * Inch, Read("001' 6 1 / 2\"", MeasurementTypes.FeetBase32), 6);
            Assert.Equal(18.5 * Inch, Read("1' 6.5\"", MeasurementTypes.FeetDecimal), 6);
            Assert.Equal(1.5, _measurements.ConvertTextToMeasurement.ConvertTextToSettingsMeasurement("1' 6\""), 6);

            Assert.Equal(66.5 * Inch, Read("5'6 1/2\"", MeasurementTypes.FeetBase32), 6);
            Assert.Equal(60 * Inch, Read("5'", MeasurementTypes.FeetBase32), 6);
            Assert.Equal(6 * Inch, Read("6", MeasurementTypes.FeetDecimal), 6);
        }

        [Fact]
        public void InchesThatRoundToAWholeFoot_CarryIntoTheFeet()
        {
            Assert.Equal("001' 0\"", Write(11.999 * Inch, MeasurementTypes.FeetBase32));
            Assert.Equal("1' 0\"", Write(11.99999 * Inch, MeasurementTypes.FeetDecimal));
        }

        [Fact]
        public void ZeroNegativeAndBlankText()
        {
            Assert.Equal("0\"", Write(0, MeasurementTypes.InchesBase32));
            Assert.Equal("000' 0\"", Write(0, MeasurementTypes.FeetBase32));
            Assert.Equal(0, Read("000' 0\"", MeasurementTypes.FeetBase32));

            // Whole feet are floored, so a negative length keeps a positive inch part.
            Assert.Equal("-001' 6\"", Write(-6 * Inch, MeasurementTypes.FeetBase32));
            Assert.Equal(-6 * Inch, Read("-001' 6\"", MeasurementTypes.FeetBase32), 6);
            Assert.Equal(-6 * Inch, Read("-6\"", MeasurementTypes.InchesDecimal), 6);

            Assert.Equal(0, Read("   ", MeasurementTypes.Millimeters));
            Assert.Equal(0, Read("", MeasurementTypes.Centimeters));
        }

        [Fact]
        public void MalformedText_IsRejected_WhileDecimalInchesReadItAsZero()
        {
            Assert.Throws<CharacterNotAllowedException>(() => Read("5'6x\"", MeasurementTypes.FeetBase32));
            Assert.Throws<CharacterNotAllowedException>(() => Read("5'6.5.5\"", MeasurementTypes.FeetDecimal));
            Assert.Throws<CharacterNotAllowedException>(() => Read("1/2/3\"", MeasurementTypes.InchesBase32));
            Assert.Throws<CharacterNotAllowedException>(() => Read("6\" 7", MeasurementTypes.InchesBase32));
            Assert.Throws<FractionDenominatorCannotBeZeroException>(() => Read("1/0\"", MeasurementTypes.InchesBase32));

            Assert.Equal(0, Read("5'6x\"", MeasurementTypes.InchesDecimal));
            Assert.Throws<CharacterNotAllowedException>(() => _measurements.ConvertTextToMeasurement.ConvertTextToSettingsMeasurement("5'6x\""));
        }

        [Fact]
        public void GenericReadsPlainNumbers_MetricUnitsStopAtTheHiddenUnitSymbols()
        {
            Assert.Equal(12.5, Read("12.5", MeasurementTypes.Generic));
            Assert.Equal(12.5, Read("12,5", MeasurementTypes.Generic));
            Assert.Equal(12.5, Read("12.5", (MeasurementTypes) 2));

            var writing = Assert.Throws<TypeInitializationException>(() => Write(125, MeasurementTypes.Centimeters));
            var reading = Assert.Throws<TypeInitializationException>(() => Read("12.5 mm", MeasurementTypes.Millimeters));
            var units = Assert.Throws<TypeInitializationException>(() => new ApplicationMeasurementFactory().InitializeMeasurements());
            Assert.Equal("Embedded.EncodedStringTable", writing.TypeName);
            Assert.Equal("Embedded.EncodedStringTable", reading.TypeName);
            Assert.Equal("Embedded.EncodedStringTable", units.TypeName);
        }

        [Fact]
        public void Converter_ScalesLengthsAndRatesOppositeWays_WithTheGenericUnitAsAMetre()
        {
            Assert.Equal(5000m, _converter.MeterToMillimeter(5m));
            Assert.Equal(0.005m, _converter.MeterToMillimeterCharge(5m));
            Assert.Equal(2m, _converter.MillimeterToUnitCharge(0.002m));
            Assert.Equal(2m, _converter.MillimeterToUnit(2000m));
            Assert.Equal(1m, _converter.FootToMillimeterCharge(304.8m));
            Assert.Equal(304.8, _converter.FootToMillimeter(1.0), 9);

            _settings.MeasurementType = MeasurementTypes.Centimeters;
            Assert.Equal(25, _converter.ConvertAreaToCurrentMeasurement(2500));
            _settings.MeasurementType = MeasurementTypes.Millimeters;
            Assert.Equal(2500, _converter.ConvertAreaToCurrentMeasurement(2500));
        }
    }
}
