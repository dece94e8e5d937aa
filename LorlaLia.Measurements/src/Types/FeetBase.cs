/*
 * Scales millimetres to feet and back at 304.8 mm per foot; for example, 609.6 mm is 2 feet.
 */
namespace LorlaLia.Measurements.Types
{
   public class FeetBase
   {
      const double FEET_BASE = 304.8; // base measurement 12*25.4

      public double ConvertBaseToFeet(double baseval)
      {
         return baseval / FEET_BASE;
      }

      public double ConvertFeetToBase(double baseval)
      {
         return baseval * FEET_BASE;
      }
   }
}
