/*
 * Turns lengths and areas held in the base unit into display text for a measurement type. The
 * one-argument public methods read the type from the localization settings at each call, so a
 * changed setting applies on the next call without rebuilding this object. Lengths go to one of
 * seven formatter objects built once in the constructor. Areas are converted by the injected
 * converter and then given a unit suffix.
 */
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Measurements.Maths;
using LorlaLia.Measurements.Types;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Measurements
{
	public class ConvertMeasurementToText : IConvertMeasurementToText
	{
		private readonly ISettingsLocalization _settings;
		private readonly IMeasurementConverter _measurementConverter;
		/// <summary>
		/// Millimetres are formatted by a plain Types.Measurement instance.
		/// </summary>
		private readonly Types.Measurement _millimiters;
		private readonly Generic _generic;
		private readonly Centimeters _centimeters;
		private readonly InchesDecimal _inchesDecimal;
		private readonly InchesBase32 _inchesBase32;
		private readonly FeetDecimal _feetDecimal;
		private readonly FeetBase32 _feetBase32;

		public ConvertMeasurementToText(ISettingsLocalization settings, IMeasurementConverter measurementConverter)
		{
			_measurementConverter = measurementConverter;
			_settings = settings;
			_millimiters = new Types.Measurement();
			_centimeters = new Centimeters();
			_generic = new Generic();
			// Each imperial formatter gets its own new ImperialConvertTextToBase and helpers, and
			// only the injected settings object is shared among them.
			_inchesDecimal = new InchesDecimal(new InchesBase(), new ImperialConvertTextToBase(new ImperialDecimalFormatChecker(),
			                                                                                   new ImperialFractionFormatChecker(),
			                                                                                   new TextToSimpleFractionFactory(new SimpleFractionFactory()),
			                                                                                   new ImperialFormatMassager(), settings,
			                                                                                   new FeetBase(), new InchesBase()),
			                                   new MeasurmentSymbols());
			// The base-32 variants take a ConvertDoubleInchToFraction, where the decimal variants
			// receive a bare MeasurmentSymbols.
			_inchesBase32 = new InchesBase32(new InchesBase(), new ImperialConvertTextToBase(new ImperialDecimalFormatChecker(), new ImperialFractionFormatChecker(),
			                                                                                 new TextToSimpleFractionFactory(new SimpleFractionFactory()),
			                                                                                 new ImperialFormatMassager(), settings,
			                                                                                 new FeetBase(), new InchesBase()),
			                                 new ConvertDoubleInchToFraction(new MeasurmentSymbols()));
			_feetDecimal = new FeetDecimal(new FeetBase(), new InchesBase(), new ImperialConvertTextToBase(new ImperialDecimalFormatChecker(), new ImperialFractionFormatChecker(),
			                                                                                               new TextToSimpleFractionFactory(new SimpleFractionFactory()), new ImperialFormatMassager(), settings, new FeetBase(),
			                                                                                               new InchesBase()), new MeasurmentSymbols());
			// FeetBase32 is the only formatter given the fraction converter together with a
			// separate FeetBase and MeasurmentSymbols.
			_feetBase32 = new FeetBase32(new InchesBase(),
			                             new ImperialConvertTextToBase(new ImperialDecimalFormatChecker(), new ImperialFractionFormatChecker(), new TextToSimpleFractionFactory(new SimpleFractionFactory()), new ImperialFormatMassager(), settings,
			                                                           new FeetBase(), new InchesBase()),
			                             new ConvertDoubleInchToFraction(new MeasurmentSymbols()), new FeetBase(), new MeasurmentSymbols());
		}

		/// <summary>
		/// Uses whatever measurement type the settings hold at the moment of the call.
		/// </summary>
		public string ConvertBaseMeasureToString(double baseMeasure)
		{
			return ConvertBaseMeasureToString(baseMeasure, _settings.MeasurementType);
		}

		public string ConvertBaseAreaToString(double baseArea)
		{
			return ConvertBaseAreaToString(baseArea, _settings.MeasurementType);
		}

		/// <summary>
		/// Dispatches on the given type rather than the one in settings, so callers can format for
		/// a type other than the active one; for example, FeetDecimal routes to _feetDecimal.
		/// </summary>
		public string ConvertBaseMeasureToString(double baseMeasure, MeasurementTypes measurementType)
		{
			switch (measurementType)
			{
				case MeasurementTypes.Centimeters:
					return _centimeters.ConvertBaseMeasureToText(baseMeasure);
				case MeasurementTypes.Millimeters:
					return _millimiters.ConvertBaseMeasureToText(baseMeasure);
				case MeasurementTypes.Generic:
					return _generic.ConvertBaseMeasureToText(baseMeasure);
				case MeasurementTypes.InchesDecimal:
					return _inchesDecimal.ConvertBaseMeasureToText(baseMeasure);
				case MeasurementTypes.InchesBase32:
					return _inchesBase32.ConvertBaseMeasureToText(baseMeasure);
				case MeasurementTypes.FeetDecimal:
					return _feetDecimal.ConvertBaseMeasureToText(baseMeasure);
				case MeasurementTypes.FeetBase32:
					return _feetBase32.ConvertBaseMeasureToText(baseMeasure);
				// Any enum value not listed, such as a cast integer, is formatted as Generic
				// instead of throwing.
				default:
					return _generic.ConvertBaseMeasureToText(baseMeasure);
			}
		}

		/// <summary>
		/// This method is only reached through the public overload, which passes the settings type.
		/// The suffix follows measurementTypes, but the number comes from
		/// ConvertAreaToCurrentMeasurement, which is given only the area and no type.
		/// </summary>
		private string ConvertBaseAreaToString(double baseArea, MeasurementTypes measurementTypes)
		{
			// ReSharper disable once RedundantStringFormatCall
			switch (measurementTypes)
			{
				case MeasurementTypes.Centimeters:
					// Metric and generic areas get a superscript two; for example, a converted
					// value that prints as 12.5 yields 12.5².
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "²");
				case MeasurementTypes.Millimeters:
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "²");
				case MeasurementTypes.Generic:
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "²");
				case MeasurementTypes.InchesDecimal:
					// Inch and foot types append the plain text "in" or "ft" right after the
					// number, with no space and no square mark.
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "in");
				case MeasurementTypes.InchesBase32:
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "in");
				case MeasurementTypes.FeetDecimal:
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "ft");
				case MeasurementTypes.FeetBase32:
					return string.Format("{0}{1}", _measurementConverter.ConvertAreaToCurrentMeasurement(baseArea), "ft");
				// Unlisted types skip the converter and format the raw base area through the
				// generic length formatter, with no suffix.
				default:
					return _generic.ConvertBaseMeasureToText(baseArea);
			}
		}
	}
}
