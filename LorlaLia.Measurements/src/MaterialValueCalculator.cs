/*
 * Converts material prices between a per-length or per-area unit and a per-millimetre or
 * per-square-millimetre base, by multiplying with fixed factors. The GetAmountPerMillimeter and
 * GetAmountPerSquareMillimeter methods go from a unit price to the base price. The other
 * GetAmountPer methods go back from the base price to a unit price. Most factors are stored as
 * double and cast to decimal at each use.
 */
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Measurements
{
	public class MaterialValueCalculator : IMaterialValueCalculator
	{
		/// <summary>
		/// Each pair holds a factor and its approximate reciprocal; for example, 1 square foot is
		/// 92903.04 square millimetres.
		/// </summary>
		private const double SquareMillimitersToSquareFeet = 1.07639104E-5;
		private const double SquareFeetToSquareMillimeters = 9.290304E4;

		private const double SquareMillimitersToSquareInches = 1.5500031E-3;
		private const double SquareInchesToSquareMillimiters = 645.16;

		private const double SquareMillimitersToSquareYard = 1.19599005E-6;
		private const double SquareYardToSquareMillimiter = 836127.36;

		private const double SquareMillimeterToSquareMeters = 1.0E-6;
		private const double SquareMeterToSquareMillimeter = 1.0E6;


		/// <summary>
		/// This is the only decimal constant, and it drives GetAmountPerUnit, which treats one unit
		/// as one metre.
		/// </summary>
		private const decimal MeterToMillimeters = 1000;
		private const double MillimeterToMeter = 1.0E-3;

		private const double YardToMillimeters = 91.44E1;
		private const double MillimeterToYard = 1.0936133E-3;

		private const double InchesToMillimiters = 25.4;
		private const double MillimitersToInches = 3.9370100E-2;

		private const double FeetToMillimiters = 3.048E2;
		private const double MillimitersToFeet = 3.2808399E-3;

		/// <summary>
		/// A price per metre becomes a price per millimetre by scaling down; for example, 5 per
		/// metre gives 5 × 0.001 = 0.005 per millimetre.
		/// </summary>
		public decimal GetAmountPerMillimeterFromAmountPerMeter(decimal value)
		{
			return (value*(decimal) MillimeterToMeter);
		}

		public decimal GetAmountPerMillimeterFromAmountPerYard(decimal value)
		{
			return (value*(decimal) MillimeterToYard);
		}

		public decimal GetAmountPerMillimeterFromAmountPerFoot(decimal value)
		{
			return (value*(decimal) MillimitersToFeet);
		}

		public decimal GetAmountPerMillimeterFromAmountPerInch(decimal value)
		{
			return (value*(decimal) MillimitersToInches);
		}

		public decimal GetAmountPerSquareMillimeterFromAmountPerSquareFoot(decimal value)
		{
			return (value*(decimal) SquareMillimitersToSquareFeet);
		}

		public decimal GetAmountPerSquareMillimeterFromAmountPerSquareInch(decimal value)
		{
			return (value*(decimal) SquareMillimitersToSquareInches);
		}

		public decimal GetAmountPerSquareMillimeterFromAmountPerSquareMeter(decimal value)
		{
			return (value*(decimal) SquareMillimeterToSquareMeters);
		}

		public decimal GetAmountPerSquareMillimeterFromAmountPerSquareYard(decimal value)
		{
			return (value*(decimal) SquareMillimitersToSquareYard);
		}

		/// <summary>
		/// In the reverse direction, a per-millimetre cost is scaled up by the unit's length in
		/// millimetres; for example, 0.01 per mm gives 0.01 × 914.4 = 9.144 per yard.
		/// </summary>
		public decimal GetAmountPerYard(decimal cuttingCostPerMillimiter)
		{
			return cuttingCostPerMillimiter*(decimal) YardToMillimeters;
		}

		public decimal GetAmountPerFoot(decimal cuttingCostPerMillimeter)
		{
			return cuttingCostPerMillimeter*(decimal) FeetToMillimiters;
		}

		public decimal GetAmountPerInch(decimal cuttingCostPerMillimeter)
		{
			return cuttingCostPerMillimeter*(decimal) InchesToMillimiters;
		}

		public decimal GetAmountPerSquareFoot(decimal pricePerSquareMillimeter)
		{
			return pricePerSquareMillimeter*(decimal) SquareFeetToSquareMillimeters;
		}

		public decimal GetAmountPerSquareInch(decimal pricePerSquareMillimeter)
		{
			return pricePerSquareMillimeter*(decimal) SquareInchesToSquareMillimiters;
		}

		public decimal GetAmountPerSquareMeter(decimal pricePerSquareMillimeter)
		{
			return pricePerSquareMillimeter*(decimal) SquareMeterToSquareMillimeter;
		}

		public decimal GetAmountPerSquareYard(decimal pricePerSquareMillimeter)
		{
			return pricePerSquareMillimeter*(decimal) SquareYardToSquareMillimiter;
		}

		/// <summary>
		/// Multiplies by 1000 with no double cast; for example, 0.002 per millimetre gives 2 per
		/// unit.
		/// </summary>
		public decimal GetAmountPerUnit(decimal pricePerMillimeter)
		{
			return pricePerMillimeter*MeterToMillimeters;
		}
	}
}
