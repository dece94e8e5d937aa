/*
 * Sums per-layout usage figures over every material result and every optimized unique layout in
 * the wrapped collection to give job-wide totals. Nothing is cached. Each getter walks the
 * collection again on every read, so the totals follow whatever the collection holds at that
 * moment. ProcessedJobResultsHolder relies on this: it creates the statistics over an empty
 * collection and fills the collection afterwards. Reading several properties repeats the full
 * traversal each time. Wastage is derived from two of the other totals.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationResultsHolderUsageStatistics : IUsageStatistics
    {
        /// <summary>
        /// Kept as a reference to the holder's live collection, so results added after construction
        /// are included in later reads.
        /// </summary>
        private readonly IOptimizerResultsForMaterials _optimizerResultsForMaterials;

        public OptimizationResultsHolderUsageStatistics(IOptimizerResultsForMaterials optimizerResultsForMaterials)
        {
            _optimizerResultsForMaterials = optimizerResultsForMaterials;
        }

        /// <summary>
        /// Example: material A has layouts reporting 2 and 3 sheets and material B has one layout
        /// reporting 1, so the result is 6. With no results the total is 0.
        /// </summary>
        public int SheetsTotal
        {
            get
            {
                int sheetsTotal = 0;
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        sheetsTotal += sheet.UsageStatistics.SheetsTotal;
                    }
                }
                return sheetsTotal;
            }
        }

        public int NumberOfPlacedPieces
        {
            get
            {
                int numberOfPlacedPieces = 0;
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        numberOfPlacedPieces += sheet.UsageStatistics.NumberOfPlacedPieces;
                    }
                }
                return numberOfPlacedPieces;
            }
        }

        public double SheetAreaTotal
        {
            get
            {
                double sheetAreaTotal = 0;
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        sheetAreaTotal += sheet.UsageStatistics.SheetAreaTotal;
                    }
                }
                return sheetAreaTotal;
            }
        }

        /// <summary>
        /// Summed from each layout's own statistic. It is not recomputed from the Cuts collection
        /// that CutCount uses.
        /// </summary>
        public double CutLength
        {
            get
            {
                double cutLength = 0;
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        cutLength += sheet.UsageStatistics.CutLength;
                    }
                }
                return cutLength;
            }
        }

        /// <summary>
        /// Unlike the other totals, this counts the entries in each layout's Cuts rather than
        /// reading a UsageStatistics value. The count is not multiplied by the layout's
        /// SheetsTotal. The result is a whole number held in a double.
        /// </summary>
        public double CutCount
        {
            get
            {
                double cutCount = 0;
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        foreach (var cut in sheet.Cuts)
                        {
                            cutCount += 1;
                        }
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
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        sheetAreaUsed += sheet.UsageStatistics.SheetAreaUsed;
                    }
                }
                return sheetAreaUsed;
            }
        }

        /// <summary>
        /// Summed separately from each layout's own value rather than computed as SheetAreaTotal
        /// minus SheetAreaUsed, so it matches that difference only if every layout's figures do.
        /// </summary>
        public double SheetAreaUnused
        {
            get
            {
                double sheetAreaUnused = 0;
                foreach (var resultForMaterial in _optimizerResultsForMaterials)
                {
                    foreach (var sheet in resultForMaterial.OptimizedUniqueLayouts)
                    {
                        sheetAreaUnused += sheet.UsageStatistics.SheetAreaUnused;
                    }
                }
                return sheetAreaUnused;
            }
        }

        /// <summary>
        /// Uses the aggregated area totals, so this is the job-wide figure and not an average of
        /// per-layout percentages. Each read traverses the collection twice, once for each total.
        /// </summary>
        public double SheetWastagePercentage
        {
            get
            {
                return Optimize.OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed);
            }
        }
    }
}
