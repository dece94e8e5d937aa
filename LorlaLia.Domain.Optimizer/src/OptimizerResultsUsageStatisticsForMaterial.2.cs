/*
 * Derives usage statistics for one material by summing the per-layout statistics of its unique
 * layouts on every property read, so the figures follow whatever the layout collection holds at
 * that moment. Cut count and cut length are reported raw when trim is included in cutting prices.
 * When ExcludeTrimFromCuttingPrice is set, the trim cuts are subtracted, one adjustment for each
 * edge whose trim setting is above zero. Sheet size for those adjustments comes from the first
 * layout only.
 */
using System.Linq;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
  public class OptimizerResultsUsageStatisticsForMaterial : IUsageStatistics
  {
    private readonly IUniqueOptimizedSheets _optimizedUniqueLayouts;
    private readonly ISettingsOptimizer _settingsOptimizer;

    public OptimizerResultsUsageStatisticsForMaterial(IUniqueOptimizedSheets optimizedUniqueLayouts, ISettingsOptimizer settingsOptimizer)
    {
      _settingsOptimizer = settingsOptimizer;
      _optimizedUniqueLayouts = optimizedUniqueLayouts;
    }

    public int SheetsTotal
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.Occurances);
      }
    }

    public int NumberOfPlacedPieces
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.UsageStatistics.NumberOfPlacedPieces);
      }
    }

    public double SheetAreaTotal
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.UsageStatistics.SheetAreaTotal);
      }
    }

    public double SheetAreaUsed
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.UsageStatistics.SheetAreaUsed);
      }
    }

    public double SheetAreaUnused
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.UsageStatistics.SheetAreaUnused);
      }
    }

    public double SheetWastagePercentage
    {
      get
      {
        // Wastage is worked out from the summed area totals, not averaged from per-layout
        // percentages.
        return OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed);
      }
    }

    private double RawCutCount
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.UsageStatistics.CutCount);
      }
    }

    public double CutCount
    {
      get
      {
        double rawCuts = RawCutCount;
        
        if (IncludeTrimForCuttingPrices())
        {
          return rawCuts;
        }

        // Each edge with a trim above zero removes one cut per sheet: with 40 raw cuts over 3
        // sheets and the left and top trims set, 40 - 3 - 3 = 34.
        return CalculateCuttingLengthForTrim(rawCuts);
      }
    }

    private double RawFromUniqueOptimizedCutLength
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.UsageStatistics.CutLength);
      }
    }

    public double CutLength
    {
      get
      {
        double raw = RawFromUniqueOptimizedCutLength;

        if (IncludeTrimForCuttingPrices())
        {
          return RawFromUniqueOptimizedCutLength;
        }

        // Example with 2 sheets of 2800 by 2070, trims left 10, right 10, bottom 10 and top 0, and
        // a raw length of 30000: left and right each remove 2800 * 2 = 5600, giving 18800; bottom
        // removes (2070 - 20) * 2 = 4100, giving 14700.
        return CalculateCuttingLengthForSheetWidth(raw);
      }
    }

    private double CalculateCuttingLengthForSheetWidth(double extendedPriceCalculationMade)
    {
      // Only whether each trim is above zero is tested here; the trim amounts enter only through
      // totalSheetTrim, which shortens the bottom and top cuts by the left and right trims.
      if (_settingsOptimizer.SheetTrimLeft > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - (sheetLength * numberOfMaterialSheets);

      if (_settingsOptimizer.SheetTrimRight > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - (sheetLength * numberOfMaterialSheets);

      if (_settingsOptimizer.SheetTrimBottom > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - (sheetWidth - totalSheetTrim) * numberOfMaterialSheets;

      if (_settingsOptimizer.SheetTrimTop > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - (sheetWidth - totalSheetTrim) * numberOfMaterialSheets;

      return extendedPriceCalculationMade;
    }

    private double CalculateCuttingLengthForTrim(double extendedPriceCalculationMade)
    {
      if (_settingsOptimizer.SheetTrimLeft > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - numberOfMaterialSheets;

      if (_settingsOptimizer.SheetTrimRight > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - numberOfMaterialSheets;

      if (_settingsOptimizer.SheetTrimBottom > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - numberOfMaterialSheets;

      if (_settingsOptimizer.SheetTrimTop > 0)
        extendedPriceCalculationMade = extendedPriceCalculationMade - numberOfMaterialSheets;

      return extendedPriceCalculationMade;
    }

    private bool IncludeTrimForCuttingPrices()
    {
      return !_settingsOptimizer.ExcludeTrimFromCuttingPrice;
    }

    /// <summary>
    /// Counted as the summed occurrences of the unique layouts, the same value as SheetsTotal.
    /// </summary>
    private double numberOfMaterialSheets
    {
      get
      {
        return _optimizedUniqueLayouts.Sum(c => c.Occurances);
      }
    }

    private double sheetLength
    {
      get
      {
        // Takes the size of the first unique layout as the size of every sheet, so at least one
        // layout must exist when a trim adjustment runs.
        return _optimizedUniqueLayouts.First().Size.Length;
      }
    }

    private double sheetWidth
    {
      get
      {
        return _optimizedUniqueLayouts.First().Size.Width;
      }
    }

    private double totalSheetTrim
    {
      get
      {
        return _settingsOptimizer.SheetTrimLeft + _settingsOptimizer.SheetTrimRight;
      }
    }

  }
}
