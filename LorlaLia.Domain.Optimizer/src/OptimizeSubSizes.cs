/*
 * Builds the sub-sheet sizes offered for one sheet material. With no sub-sheets defined it returns
 * an empty collection, which also keeps the finder from throwing NoSubSheetsForMaterialException.
 * When the material may use any available sub-sheets, every size from
 * DetermineSheetSizesForMaterial is a candidate. Otherwise only the single best-fitting size from
 * DetermineBestSheetSizeForMaterial is. Each candidate must also pass SheetSubsizeValidator, which
 * rejects sizes larger than the material's full sheet.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;
using System.Linq;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizeSubSizes : IOptimizeSubSizes
    {
        readonly IOptimizeSubSheetFinder _OptimizeSubSheetFinder;
        readonly ISheetSizesFactory      _SheetSizesFactory;
        readonly SheetSubsizeValidator   _SheetSubsizeValidator;

        


        public OptimizeSubSizes(IOptimizeSubSheetFinder optimizeSubSheetFinder, ISheetSizesFactory sheetSizesFactory, SheetSubsizeValidator sheetSubsizeValidator)
        {
            _OptimizeSubSheetFinder = optimizeSubSheetFinder;
            _SheetSizesFactory      = sheetSizesFactory;
            _SheetSubsizeValidator  = sheetSubsizeValidator;
        }




        public ISheetSizes CreateSubsheetSizesForMaterial(ISheetMaterial sheetMaterial, IOptimizationInputPieces inputPiecesForMaterial)
        {
            if (HasSubSizesDefinded(sheetMaterial) == false)
                return CreateEmptySheetSizes();

            else if (sheetMaterial.UseAnyAvailableSubSheets)
            {
                return CreateFromOptimization(sheetMaterial, inputPiecesForMaterial);
            }
            else
                return CreateFromSingleSheetSize(sheetMaterial, inputPiecesForMaterial);
        }


        private ISheetSizes CreateEmptySheetSizes()
        {
            return _SheetSizesFactory.CreateEmpty();
        }


        private ISheetSizes CreateFromSingleSheetSize(ISheetMaterial sheetMaterial, IOptimizationInputPieces inputPiecesForMaterial)
        {
            var retVal = _SheetSizesFactory.CreateEmpty();

            var sheetSize = _OptimizeSubSheetFinder.DetermineBestSheetSizeForMaterial(sheetMaterial, inputPiecesForMaterial);
            // The finder returns null when no sub-sheet could hold all pieces on one sheet, and
            // that gives an empty result rather than an error.
            if (sheetSize == null)
                return retVal;

            if (_SheetSubsizeValidator.IsValidSheetSize(sheetMaterial, sheetSize) == false)
                return retVal;

            retVal.Add(sheetSize);

            return retVal;
        }


        private ISheetSizes CreateFromOptimization(ISheetMaterial sheetMaterial, IOptimizationInputPieces inputPiecesForMaterial)
        {
            var retVal = _SheetSizesFactory.CreateEmpty();

            var sheetSizes = _OptimizeSubSheetFinder.DetermineSheetSizesForMaterial(sheetMaterial, inputPiecesForMaterial);
            
            foreach (var sheetSize in sheetSizes)
            {
                // Nulls and sizes that don't fit within the material's full sheet are skipped one
                // by one, so the result can hold fewer sizes than SubSheets, or none.
                if (sheetSize == null)
                    continue;

                if (_SheetSubsizeValidator.IsValidSheetSize(sheetMaterial, sheetSize) == false)
                    continue;

                retVal.Add(sheetSize);
            }

            return retVal;
        }


        private static bool HasSubSizesDefinded(ISheetMaterial sheetMaterial)
        {
            return sheetMaterial.SubSheets.Any();
        }
    }
}
