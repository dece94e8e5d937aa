using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Measurements
{
	/// <summary>
	/// Converts lengths, areas and rates between millimetres and the other units. The generic unit
	/// counts as a metre, as in MaterialValueCalculator. A charge is a rate per unit, so it scales
	/// the opposite way to a length.
	/// </summary>
	public class MeasurementConverter : IMeasurementConverter
	{
		private const double MillimetersPerMeter = 1000;
		private const double MillimetersPerYard = 914.4;
		private const double MillimetersPerFoot = 304.8;
		private const double MillimetersPerInch = 25.4;
		private const double CentimetersPerMeter = 100;
		private const double SquareMillimetersPerSquareCentimeter = 100;
		private const double SquareMillimetersPerSquareInch = 645.16;
		private const double SquareMillimetersPerSquareFoot = 92903.04;
		private const double SquareInchesPerSquareMeter = 1.0E6/SquareMillimetersPerSquareInch;
		private const double SquareFeetPerSquareMeter = 1.0E6/SquareMillimetersPerSquareFoot;
		private const double SquareYardsPerSquareMeter = 1.0E6/836127.36;

		private readonly ISettingsLocalization _settings;

		public MeasurementConverter(ISettingsLocalization settings)
		{
			_settings = settings;
		}

		/// <summary>
		/// A base area in square millimetres, in the square of the active unit: millimetres and
		/// generic stay as they are.
		/// </summary>
		public double ConvertAreaToCurrentMeasurement(double baseMeasure)
		{
			switch (_settings.MeasurementType)
			{
				case MeasurementTypes.Centimeters:
					return baseMeasure/SquareMillimetersPerSquareCentimeter;
				case MeasurementTypes.InchesDecimal:
				case MeasurementTypes.InchesBase32:
					return baseMeasure/SquareMillimetersPerSquareInch;
				case MeasurementTypes.FeetDecimal:
				case MeasurementTypes.FeetBase32:
					return baseMeasure/SquareMillimetersPerSquareFoot;
				default:
					return baseMeasure;
			}
		}

		public double SquareMeterToSquareInch(double squareMeter)
		{
			return squareMeter*SquareInchesPerSquareMeter;
		}

		public double SquareMeterToSquareFoot(double squareMeter)
		{
			return squareMeter*SquareFeetPerSquareMeter;
		}

		public double SquareMeterToSquareYard(double squareMeter)
		{
			return squareMeter*SquareYardsPerSquareMeter;
		}

		public double FootToMillimeter(double foot)
		{
			return foot*MillimetersPerFoot;
		}

		public decimal FootToMillimeter(decimal foot)
		{
			return foot*(decimal) MillimetersPerFoot;
		}

		public double YardToMillimeter(double yard)
		{
			return yard*MillimetersPerYard;
		}

		public decimal YardToMillimeter(decimal yard)
		{
			return yard*(decimal) MillimetersPerYard;
		}

		public double InchToMillimeter(double inch)
		{
			return inch*MillimetersPerInch;
		}

		public decimal InchToMillimeter(decimal inch)
		{
			return inch*(decimal) MillimetersPerInch;
		}

		public double MillimeterToFoot(double millimeter)
		{
			return millimeter/MillimetersPerFoot;
		}

		public double MillimeterToInch(double millimeter)
		{
			return millimeter/MillimetersPerInch;
		}

		public decimal MillimeterToInch(decimal millimeter)
		{
			return millimeter/(decimal) MillimetersPerInch;
		}

		public decimal MillimeterToFoot(decimal millimeter)
		{
			return millimeter/(decimal) MillimetersPerFoot;
		}

		public double MillimeterToYard(double millimeter)
		{
			return millimeter/MillimetersPerYard;
		}

		public decimal MillimeterToUnit(decimal millimeter)
		{
			return millimeter/(decimal) MillimetersPerMeter;
		}

		public decimal MillimeterToYard(decimal millimeter)
		{
			return millimeter/(decimal) MillimetersPerYard;
		}

		public decimal UnitToMillimeter(decimal unit)
		{
			return unit*(decimal) MillimetersPerMeter;
		}

		public decimal MeterToMillimeterCharge(decimal meterCharge)
		{
			return meterCharge/(decimal) MillimetersPerMeter;
		}

		public decimal MeterToMillimeter(decimal meter)
		{
			return meter*(decimal) MillimetersPerMeter;
		}

		public double MeterToMillimeter(double meter)
		{
			return meter*MillimetersPerMeter;
		}

		public double MillimeterToMeter(double millimeter)
		{
			return millimeter/MillimetersPerMeter;
		}

		public decimal MillimeterToMeter(decimal millimeter)
		{
			return millimeter/(decimal) MillimetersPerMeter;
		}

		public decimal MillimeterToMeterCharge(decimal chargePerMillimeter)
		{
			return chargePerMillimeter*(decimal) MillimetersPerMeter;
		}

		public decimal MillimeterToYardCharge(decimal chargePerMillimeter)
		{
			return chargePerMillimeter*(decimal) MillimetersPerYard;
		}

		public decimal YardToMillimeterCharge(decimal chargePerYard)
		{
			return chargePerYard/(decimal) MillimetersPerYard;
		}

		public decimal MillimeterToUnitCharge(decimal chargePerMillimeter)
		{
			return chargePerMillimeter*(decimal) MillimetersPerMeter;
		}

		public decimal MillimeterToFootCharge(decimal chargePerMillimeter)
		{
			return chargePerMillimeter*(decimal) MillimetersPerFoot;
		}

		public decimal MillimeterToInchCharge(decimal chargePerMillimeter)
		{
			return chargePerMillimeter*(decimal) MillimetersPerInch;
		}

		public decimal FootToMillimeterCharge(decimal chargePerFoot)
		{
			return chargePerFoot/(decimal) MillimetersPerFoot;
		}

		public decimal InchToMillimeterCharge(decimal chargePerInch)
		{
			return chargePerInch/(decimal) MillimetersPerInch;
		}

		public decimal UnitToMillimeterCharge(decimal chargePerUnit)
		{
			return chargePerUnit/(decimal) MillimetersPerMeter;
		}

		public double MeterToCentimeter(double meter)
		{
			return meter*CentimetersPerMeter;
		}

		public double CentimeterToMeter(double centimeter)
		{
			return centimeter/CentimetersPerMeter;
		}
	}
}
