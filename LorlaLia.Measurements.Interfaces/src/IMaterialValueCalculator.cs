/*
 * Converts material prices between rates per real-world unit and rates per millimetre or per
 * square millimetre. The GetAmountPerMillimeter and GetAmountPerSquareMillimeter methods take a
 * price per metre, yard, foot or inch, or per square unit, and return the base-unit rate. The
 * GetAmountPer methods reverse this, turning a base-unit rate back into a price per yard, foot,
 * inch, square unit or generic unit. All amounts are decimal.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IMaterialValueCalculator
    {
        decimal GetAmountPerMillimeterFromAmountPerMeter(decimal value);
        decimal GetAmountPerMillimeterFromAmountPerYard(decimal value);
        decimal GetAmountPerMillimeterFromAmountPerFoot(decimal value);
        decimal GetAmountPerMillimeterFromAmountPerInch(decimal value);
        decimal GetAmountPerSquareMillimeterFromAmountPerSquareFoot(decimal value);
        decimal GetAmountPerSquareMillimeterFromAmountPerSquareInch(decimal value); 
        decimal GetAmountPerSquareMillimeterFromAmountPerSquareMeter(decimal value);
        decimal GetAmountPerSquareMillimeterFromAmountPerSquareYard(decimal value);
        decimal GetAmountPerYard(decimal cuttingCostPerMillimiter);
        decimal GetAmountPerFoot(decimal cuttingCostPerMillimeter);
        decimal GetAmountPerInch(decimal cuttingCostPerMillimeter);
        decimal GetAmountPerSquareFoot(decimal pricePerSquareMillimeter);
        decimal GetAmountPerSquareInch(decimal pricePerSquareMillimeter);
        decimal GetAmountPerSquareMeter(decimal pricePerSquareMillimeter);
        decimal GetAmountPerSquareYard(decimal pricePerSquareMillimeter);
        decimal GetAmountPerUnit(decimal pricePerMillimeter);

    }
}
