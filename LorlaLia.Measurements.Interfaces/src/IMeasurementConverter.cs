/*
 * Collects conversions between millimetres and metres, centimetres, inches, feet, yards and the
 * generic unit. It also converts square metres into imperial areas, and a base area into the
 * current measurement. Most length conversions have both double and decimal overloads. The plain
 * methods convert a quantity. The Charge methods convert a price per unit, which scales the
 * opposite way to the quantity.
 */
namespace LorlaLia.Measurements.Interfaces
{
    public interface IMeasurementConverter
    {        
        double ConvertAreaToCurrentMeasurement(double baseMeasure);
     
        double SquareMeterToSquareInch(double squareMeter);
        double SquareMeterToSquareFoot(double squareMeter);
        double SquareMeterToSquareYard(double squareMeter);       

        double FootToMillimeter(double foot);
        decimal FootToMillimeter(decimal foot);


        double YardToMillimeter(double yard);
        decimal YardToMillimeter(decimal yard);

        double InchToMillimeter(double inch);
        decimal InchToMillimeter(decimal inch);

        double MillimeterToFoot(double millimeter);
        double MillimeterToInch(double millimeter);
        decimal MillimeterToInch(decimal millimeter);
        decimal MillimeterToFoot(decimal millimeter);
        double MillimeterToYard(double millimeter);
        decimal MillimeterToUnit(decimal millimeter);
        decimal MillimeterToYard(decimal millimeter);

        decimal UnitToMillimeter(decimal unit);

        /// <summary>
        /// A charge is a rate per unit, so its factor is the inverse of the matching length
        /// conversion. For example, 1 metre is 1000 millimetres, but a charge of 5 per metre
        /// becomes 0.005 per millimetre.
        /// </summary>
        decimal MeterToMillimeterCharge(decimal meterCharge);
        decimal MeterToMillimeter(decimal meter);
        double MeterToMillimeter(double meter);
        double MillimeterToMeter(double millimeter);
        decimal MillimeterToMeter(decimal millimeter);

        decimal MillimeterToMeterCharge(decimal chargePerMillimeter);
        decimal MillimeterToYardCharge(decimal chargePerMillimeter);
        decimal YardToMillimeterCharge(decimal chargePerYard);
        decimal MillimeterToUnitCharge(decimal chargePerMillimeter);
        decimal MillimeterToFootCharge(decimal chargePerMillimeter);
        decimal MillimeterToInchCharge(decimal chargePerMillimeter);
        decimal FootToMillimeterCharge(decimal chargePerFoot);
        decimal InchToMillimeterCharge(decimal chargePerFoot);
        decimal UnitToMillimeterCharge(decimal chargePerUnit);

        double MeterToCentimeter(double meter);
        double CentimeterToMeter(double millimeter);
    }
}
