/*
 * Sums the per-layout usage figures over a set of unique optimized layouts for one material, and
 * derives wastage from the summed areas. Cut count and cut length come from the same sums. When
 * trim is excluded from the cutting price, one edge cut per trimmed side is removed for every
 * sheet. The business edition state and the material's override flag decide whether trim values
 * and the exclusion flag come from the material or from global settings.
 */
using System.Linq;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
namespace LorlaLia.Domain.Optimizer
{
    public class OptimizerResultsUsageStatisticsForMaterial : IUsageStatistics
    {
        readonly IUniqueOptimizedSheets uniqueLayouts;
        readonly ISettingsOptimizer settings;
        readonly IOptimizedSheetMaterial sheetMaterial;
        readonly ILorlaLiaEnvironment environment;
        public OptimizerResultsUsageStatisticsForMaterial(
            IUniqueOptimizedSheets optimizedUniqueLayouts,
            ISettingsOptimizer settingsOptimizer,
            IOptimizedSheetMaterial optimizedSheetMaterial,
            ILorlaLiaEnvironment lorlaLiaEnvironment
        )
        {
            settings = settingsOptimizer;
            sheetMaterial = optimizedSheetMaterial;
            environment = lorlaLiaEnvironment;
            uniqueLayouts = optimizedUniqueLayouts;
        }

        #region IUsageStatistics Members
        public int SheetsTotal
        {
            // Each unique layout stands for Occurances identical sheets, so the total is the sum
            // of those counts, not the number of layouts.
            get { return uniqueLayouts.Sum(sheet => sheet.Occurances); }
        }
        public int NumberOfPlacedPieces
        {
            get { return uniqueLayouts.Sum(sheet => sheet.UsageStatistics.NumberOfPlacedPieces); }
        }
        public double SheetAreaTotal
        {
            get { return uniqueLayouts.Sum(sheet => sheet.UsageStatistics.SheetAreaTotal); }
        }
        public double SheetAreaUsed
        {
            get { return uniqueLayouts.Sum(sheet => sheet.UsageStatistics.SheetAreaUsed); }
        }
        public double SheetAreaUnused
        {
            get { return uniqueLayouts.Sum(sheet => sheet.UsageStatistics.SheetAreaUnused); }
        }
        public double SheetWastagePercentage
        {
            // Computed from the summed areas, not from each layout's own percentage.
            get { return OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed); }
        }
        public double CutCount
        {
            get
            {
                var cutCount = uniqueLayouts.Sum(sheet => sheet.UsageStatistics.CutCount);
                // When trim is priced in, the summed count is returned untouched.
                if (IncludeTrimInCuttingPrice) return cutCount;
                return RemoveTrimFromCutCount(cutCount);
            }
        }
        public double CutLength
        {
            get
            {
                var cutLength = TotalCutLength;
                if (IncludeTrimInCuttingPrice) return TotalCutLength;
                return RemoveTrimFromCutLength(cutLength);
            }
        }
        private double RemoveTrimFromCutLength(double value)
        {
            // Left and right trim cuts run the full sheet length, while top and bottom cuts run
            // across the width left between the side trims. Example: 3 sheets of 2000 by 1000 with
            // all four trims at 10 remove 2×6000 plus 2×2940, so 17880 in all.
            if (SheetTrim.Left > 0) value -= SheetLength * SheetCount;
            if (SheetTrim.Right > 0) value -= SheetLength * SheetCount;
            if (SheetTrim.Bottom > 0) value -= (SheetWidth - SideTrimTotal) * SheetCount;
            if (SheetTrim.Top > 0) value -= (SheetWidth - SideTrimTotal) * SheetCount;
            return value;
        }
        private double RemoveTrimFromCutCount(double value)
        {
            // Only whether a trim is above zero matters, not its size. Each trimmed side takes one
            // cut off each sheet, so 3 sheets with left and right trim lose 6 cuts.
            if (SheetTrim.Left > 0) value -= SheetCount;
            if (SheetTrim.Right > 0) value -= SheetCount;
            if (SheetTrim.Bottom > 0) value -= SheetCount;
            if (SheetTrim.Top > 0) value -= SheetCount;
            return value;
        }
        ITrim SheetTrim
        {
            get
            {
                // Material trim applies only when the business edition is active and the material
                // overrides the global trim. The Trim arguments go top, left, bottom, right.
                return
                    environment.IsBusinessEditionActive &&
                    sheetMaterial.OverrideGlobalSheetTrim ? new Trim(sheetMaterial.SheetTrimTop, sheetMaterial.SheetTrimLeft, sheetMaterial.SheetTrimBottom, sheetMaterial.SheetTrimRight) : new Trim(settings.SheetTrimTop, settings.SheetTrimLeft, settings.SheetTrimBottom, settings.SheetTrimRight);
            }
        }
        double TotalCutLength { get { return uniqueLayouts.Sum(sheet => sheet.UsageStatistics.CutLength); } }
        /// <summary>
        /// The same edition and override test as SheetTrim picks which exclusion flag to read, and
        /// the result is its negation.
        /// </summary>
        bool IncludeTrimInCuttingPrice { get { return !(environment.IsBusinessEditionActive && sheetMaterial.OverrideGlobalSheetTrim ? sheetMaterial.ExcludeTrimFromCuttingPrice : settings.ExcludeTrimFromCuttingPrice); } }
        double SheetCount { get { return uniqueLayouts.Sum(sheet => sheet.Occurances); } }
        /// <summary>
        /// Every sheet is measured by the first layout's size, and LINQ First throws if there are
        /// no layouts.
        /// </summary>
        double SheetLength { get { return uniqueLayouts.First().Size.Length; } }
        double SheetWidth { get { return uniqueLayouts.First().Size.Width; } }
        /// <summary>
        /// Subtracted from the width so top and bottom cuts span only the part between the side
        /// trims.
        /// </summary>
        double SideTrimTotal { get { return SheetTrim.Left + SheetTrim.Right; } }
        #endregion
    }
}
