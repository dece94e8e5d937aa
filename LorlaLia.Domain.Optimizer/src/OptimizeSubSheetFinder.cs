/*
 * Picks sub-sheet sizes for one sheet material from that material's SubSheets list.
 * DetermineBestSheetSizeForMaterial keeps only the pieces of that material and builds one sheet
 * size per sub-sheet. It runs the optimizer on each size, keeps the sizes where all pieces land on
 * a single sheet, and returns the one with the least unused area. DetermineSheetSizesForMaterial
 * skips the optimizer and turns every sub-sheet into a sheet size with a computed quantity. Both
 * throw NoSubSheetsForMaterialException first when the material has no sub-sheets.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Domain.Optimizer
{
    /// <summary>
    /// Thrown by both public finder methods when the material's SubSheets sequence is empty, so
    /// callers should check for sub-sheets before calling.
    /// </summary>
    public class NoSubSheetsForMaterialException : System.Exception { };


    public class OptimizeSubSheetFinder : IOptimizeSubSheetFinder
    {
        readonly IOptimizePiecesRunner _OptimizePiecesRunner;
        readonly ISheetSizeFactory _SheetSizeFactory;


        public OptimizeSubSheetFinder(IOptimizePiecesRunner optimizePiecesRunner, ISheetSizeFactory sheetSizeFactory)
        {
            _OptimizePiecesRunner = optimizePiecesRunner;
            _SheetSizeFactory = sheetSizeFactory;
        }


        public ISheetSize DetermineBestSheetSizeForMaterial(ISheetMaterial sheetMaterial, IOptimizationInputPieces inputPiecesForMaterial)
        {
            ValidateSheetMaterial(sheetMaterial);

            var panelsMatchingMatieral = inputPiecesForMaterial.GetPanelsMatchingMaterial(sheetMaterial.UID);

            var validOptimizerValidSizesWithResults = GetValidSizeUsageResults(sheetMaterial, inputPiecesForMaterial, panelsMatchingMatieral);

            var mostEfficientResult = FindSheetSizeWithMoreEfficientResults(validOptimizerValidSizesWithResults);

            return mostEfficientResult.SheetSize;
        }


        /// <summary>
        /// Returns a TempRetVal with null properties when nothing qualified, so the public caller
        /// then returns a null sheet size. OrderBy is stable, so when two sizes leave equal unused
        /// area, the one earlier in SubSheets order wins.
        /// </summary>
        private static TempRetVal FindSheetSizeWithMoreEfficientResults(IEnumerable<TempRetVal> results)
        {
            if (results.Any() == false)
                return new TempRetVal();

            return results.OrderBy(x => x.OptimizerResultsForMaterial.UsageStatistics.SheetAreaUnused).First();
        }
        
        public IEnumerable<ISheetSize> DetermineSheetSizesForMaterial(ISheetMaterial sheetMaterial, IOptimizationInputPieces inputPiecesForMaterial)
        {
            ValidateSheetMaterial(sheetMaterial);

            return OptimizeForValidSheetSizes(sheetMaterial, inputPiecesForMaterial);
        }


        /// <summary>
        /// Runs one optimization per sub-sheet, in SubSheets order, and collects only the sizes
        /// whose result fits on one sheet.
        /// </summary>
        private IEnumerable<TempRetVal> GetValidSizeUsageResults(ISheetMaterial sheetMaterial, IOptimizationInputPieces inputPiecesForMaterial, IOptimizationInputPieces panelsMatchingMatieral)
        {
            var optimizerValidSizesWithResults = new List<TempRetVal>();

            foreach (var subSize in sheetMaterial.SubSheets)
            {
                var quantity    = GetQuantityBasedOnSizeAndMaterial(sheetMaterial, panelsMatchingMatieral, subSize);
                var newSheetSize = _SheetSizeFactory.Create(subSize.Length, subSize.Width, subSize.Thickness, quantity);

                var optimizerResultsForMaterial = 
                    _OptimizePiecesRunner.RunOptimizationOnPiecesForMaterial(panelsMatchingMatieral, newSheetSize, sheetMaterial);

                // A size qualifies only if the optimizer produced exactly one unique layout and
                // that layout is used once, meaning every matching piece fits on a single sheet of
                // this size.
                if (optimizerResultsForMaterial.OptimizedUniqueLayouts.Count() != 1) 
                    continue;

                if (optimizerResultsForMaterial.OptimizedUniqueLayouts.First().Occurances != 1) 
                    continue;

                optimizerValidSizesWithResults.Add(
                    new TempRetVal
                    {
                        SheetSize = newSheetSize,
                        OptimizerResultsForMaterial = optimizerResultsForMaterial
                    });
            }

            return optimizerValidSizesWithResults;
        }


        /// <summary>
        /// No optimization runs here. Each sub-sheet yields one sheet size, and the quantity sum
        /// covers whatever pieces are passed in, which here are the unfiltered input pieces.
        /// </summary>
        private IEnumerable<ISheetSize> OptimizeForValidSheetSizes(ISheetMaterial sheetMaterial, IOptimizationInputPieces panelsMatchingMatieral)
        {
            var optimizedForValidSizes = new List<ISheetSize>();

            foreach (var subSize in sheetMaterial.SubSheets)
            {
                var quantity    = GetQuantityBasedOnSizeAndMaterial(sheetMaterial, panelsMatchingMatieral, subSize);
                var newSheetSize = _SheetSizeFactory.Create(subSize.Length, subSize.Width, subSize.Thickness, quantity);

                optimizedForValidSizes.Add(newSheetSize);
            }

            return optimizedForValidSizes;
        }


        /// <summary>
        /// A sub-sheet quantity of -1 means as many as needed and becomes the total piece quantity:
        /// pieces with quantities 3 and 4 give 7.
        /// </summary>
        private static int GetQuantityBasedOnSizeAndMaterial(ISheetMaterial sheetMaterial, IOptimizationInputPieces panelsMatchingMatieral, ISheetSize subSize)
        {
            var quantity = subSize.Quantity;

            if (subSize.Quantity == -1)
                quantity = panelsMatchingMatieral.Sum(x => x.Quantity);

            // This override runs last. When the material may not use any available sub-sheets, the
            // quantity is 1 even if the sub-sheet said -1 or 5, which matches the single-sheet
            // requirement in GetValidSizeUsageResults.
            if (sheetMaterial.UseAnyAvailableSubSheets == false)
                quantity = 1;

            return quantity;
        }


        private static void ValidateSheetMaterial(ISheetMaterial sheetMaterial)
        {
            if (sheetMaterial.SubSheets.Any() == false)
                throw new NoSubSheetsForMaterialException();
        }




        /// <summary>
        /// Pairs a candidate sheet size with the optimizer result it produced, so the ranking can
        /// sort by unused area and still return the size.
        /// </summary>
        class TempRetVal
        {
            public ISheetSize SheetSize { get; set; }
            public IOptimizerResultsForMaterial OptimizerResultsForMaterial { get; set; }
        }
    }
}
