/*
 * Reports usage figures for a unique sheet layout by adding up the statistics of every optimized
 * sheet grouped under it. Nothing is cached: each property walks OptimizedSheets on every read, so
 * the values follow later calls to IncreaseOccurances. Most totals delegate to each sheet's own
 * UsageStatistics, while CutCount counts cuts directly and wastage is derived from the summed
 * areas.
 */
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class UniqueOptimizedSheetResultsHolderUsageStatistics : IUsageStatistics
    {
        private readonly IUniqueOptimizedSheet _uniqueOptimizedSheet;

        public UniqueOptimizedSheetResultsHolderUsageStatistics(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            _uniqueOptimizedSheet = uniqueOptimizedSheet;
        }

        public int SheetsTotal
        {
            get
            {
                int sheetsTotal = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    // Adds the SheetsTotal each sheet reports rather than counting the sheets, so
                    // each entry contributes whatever its own statistics give.
                    sheetsTotal += sheet.UsageStatistics.SheetsTotal; 
                }
                return sheetsTotal;
            }
        }

        public int NumberOfPlacedPieces
        {
            get
            {
                int numberOfPlacedPieces = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    numberOfPlacedPieces += sheet.UsageStatistics.NumberOfPlacedPieces;
                }
                return numberOfPlacedPieces;
            }
        }

        public double SheetAreaTotal
        {
            get
            {
                double sheetAreaTotal = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    sheetAreaTotal += sheet.UsageStatistics.SheetAreaTotal;
                }
                return sheetAreaTotal;
            }
        }

        public double CutLength
        {
            get
            {
                double cutLength = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    cutLength += sheet.UsageStatistics.CutLength;
                }
                return cutLength;
            }
        }

        /// <summary>
        /// Counts the entries in each sheet's Cuts instead of reading a per-sheet statistic and
        /// returns the total as a double; a sheet with no cuts adds 0.
        /// </summary>
        public double CutCount
        {
            get
            {
                double cutCount = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    foreach (var cut in sheet.Cuts)
                    {
                        cutCount++;
                    }
                }
                return cutCount;
            }
        }

        public double SheetAreaUsed
        {
            get
            {
                double sheetAreaUsed = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    sheetAreaUsed += sheet.UsageStatistics.SheetAreaUsed;
                }
                return sheetAreaUsed;
            }
        }

        public double SheetAreaUnused
        {
            get
            {
                double sheetAreaUnused = 0;
                foreach (var sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    sheetAreaUnused += sheet.UsageStatistics.SheetAreaUnused;
                }
                return sheetAreaUnused;
            }
        }

        /// <summary>
        /// Computed from the summed areas, not by averaging each sheet's percentage. Sheets with
        /// totals 100 and 300 and used areas 50 and 300 are passed as 400 total and 350 used, so
        /// the larger sheet weighs more.
        /// </summary>
        public double SheetWastagePercentage
        {
            get
            {
                return OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed);
            }
        }
    }
}
