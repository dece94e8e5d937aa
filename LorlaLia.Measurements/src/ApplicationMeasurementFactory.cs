/*
 * Builds the fixed set of seven measurement choices the application offers, in a set order:
 * generic first, then metric, then the inch and foot variants. Each one is a Measurement that
 * pairs a localized name from Resources, a number, a text built from A.StringTable entries and
 * Resources symbols, and its MeasurementTypes value.
 */
using System.Collections.Generic;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Measurements
{
	public class ApplicationMeasurementFactory : IApplicationMeasurmentFactory
	{
		/// <summary>
		/// Holds the list from the latest InitializeMeasurements call and stays null until the
		/// first call.
		/// </summary>
		private List<IApplicationMeasurement> _measurements;

		public IEnumerable<IApplicationMeasurement> InitializeMeasurements()
		{
			IApplicationMeasurement generic =
				new Measurement(Resources.Generic, 1, A.StringTable.Get(1), MeasurementTypes.Generic);

			IApplicationMeasurement millimeters =
				new Measurement(Resources.Millimeters, 1, A.StringTable.Get(1) + Resources.SymbolMillimeters, MeasurementTypes.Millimeters);

			IApplicationMeasurement centimeters =
				new Measurement(Resources.Centimeters, 10, A.StringTable.Get(1) + Resources.SymbolCentimeters, MeasurementTypes.Centimeters);

			IApplicationMeasurement inchesBase32Precision =
				new Measurement(Resources.InchesSlashFeetPrecision + A.StringTable.Get(12), 32, A.StringTable.Get(19) + Resources.InchesSeparator + A.StringTable.Get(30),
				                MeasurementTypes.InchesBase32);

			IApplicationMeasurement inchesDecimalPrecision =
				new Measurement(Resources.InchesFeetDecimalPrecision, 1, A.StringTable.Get(37),
				                MeasurementTypes.InchesDecimal);

			IApplicationMeasurement feetBase32Precision =
				new Measurement(Resources.FeetPrecision + A.StringTable.Get(12), 32, A.StringTable.Get(50) + Resources.InchesSeparator + A.StringTable.Get(30),
				                MeasurementTypes.FeetBase32);

			IApplicationMeasurement feetDecimalPrecision =
				new Measurement(Resources.FeetDecimalPrecision, 1, A.StringTable.Get(67),
				                MeasurementTypes.FeetDecimal);
			// Each call creates new Measurement objects and replaces the stored list, so callers
			// from earlier calls keep their own instances.
			_measurements = new List<IApplicationMeasurement> {generic, millimeters, centimeters, inchesBase32Precision, inchesDecimalPrecision, feetBase32Precision, feetDecimalPrecision};
			return _measurements;
		}
	}
}
