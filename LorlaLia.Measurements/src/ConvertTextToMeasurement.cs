using System.Collections.Generic;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Measurements.Maths;
using LorlaLia.Measurements.Types;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Measurements
{
	/// <summary>
	/// Reads text written in the active unit, the counterpart of ConvertMeasurementToText.
	/// </summary>
	public class ConvertTextToMeasurement : IConvertTextToMeasurement
	{
		private readonly ISettingsLocalization _settings;
		private readonly Generic _generic;
		private readonly Dictionary<MeasurementTypes, IMeasurement> _measurements;

		public ConvertTextToMeasurement(ISettingsLocalization settings)
		{
			_settings = settings;
			_generic = new Generic();
			var imperialConvertTextToBase = new ImperialConvertTextToBase(new ImperialDecimalFormatChecker(), new ImperialFractionFormatChecker(),
			                                                              new TextToSimpleFractionFactory(new SimpleFractionFactory()),
			                                                              new ImperialFormatMassager(), settings, new FeetBase(), new InchesBase());
			_measurements = new Dictionary<MeasurementTypes, IMeasurement>
			{
				{MeasurementTypes.Millimeters, new Types.Measurement()},
				{MeasurementTypes.Centimeters, new Centimeters()},
				{MeasurementTypes.Generic, _generic},
				{MeasurementTypes.InchesDecimal, new InchesDecimal(new InchesBase(), imperialConvertTextToBase, new MeasurmentSymbols())},
				{MeasurementTypes.InchesBase32, new InchesBase32(new InchesBase(), imperialConvertTextToBase, new ConvertDoubleInchToFraction(new MeasurmentSymbols()))},
				{MeasurementTypes.FeetDecimal, new FeetDecimal(new FeetBase(), new InchesBase(), imperialConvertTextToBase, new MeasurmentSymbols())},
				{MeasurementTypes.FeetBase32, new FeetBase32(new InchesBase(), imperialConvertTextToBase, new ConvertDoubleInchToFraction(new MeasurmentSymbols()), new FeetBase(), new MeasurmentSymbols())}
			};
		}

		public double Convert(string inputText)
		{
			return ConvertTextToBaseMeasure(inputText);
		}

		/// <summary>
		/// The value in the active unit itself, e.g. 6 for 6" when inches are active.
		/// </summary>
		public double ConvertTextToSettingsMeasurement(string val)
		{
			return ActiveMeasurement.ConvertTextToMeasurement(val);
		}

		public double ConvertTextToBaseMeasure(string text)
		{
			return ActiveMeasurement.ConvertTextToBaseMeasure(text);
		}

		/// <summary>
		/// Read on every call, like the sibling writer, so a unit switch needs no rebuild. An
		/// unlisted type reads as generic.
		/// </summary>
		private IMeasurement ActiveMeasurement
		{
			get
			{
				IMeasurement measurement;
				return _measurements.TryGetValue(_settings.MeasurementType, out measurement) ? measurement : _generic;
			}
		}
	}
}
