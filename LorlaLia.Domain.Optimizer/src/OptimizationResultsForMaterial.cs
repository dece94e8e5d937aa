/*
 * Runs the optimizer for one sheet material. It picks the job's pieces on that material, looks the
 * material up, derives the sub-sheet sizes those pieces need, builds the sheet sizes with the
 * material's trim, and hands all of it to the runner. Each step feeds the next, so the order of
 * calls is fixed.
 */
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationResultsForMaterial : IOptimizationResultsForMaterial
    {
        private readonly IMaterialsGroup materialsGroup;
        private readonly IOptimizePiecesRunner optimizePiecesRunner;
        private readonly ISheetSizesFactory panelSizesFactory;
        private readonly IOptimizeSubSizes optimizeSubSizes;

        public OptimizationResultsForMaterial(
            IMaterialsGroup materialsGroup,
            IOptimizePiecesRunner optimizePiecesRunner,
            ISheetSizesFactory panelSizesFactory,
            IOptimizeSubSizes optimizeSubSizes)
        {
            this.materialsGroup = materialsGroup;
            this.optimizePiecesRunner = optimizePiecesRunner;
            this.panelSizesFactory = panelSizesFactory;
            this.optimizeSubSizes = optimizeSubSizes;
        }

        public IOptimizerResultsForMaterial OptimizatMaterialWithSubSizesUsedInGeneratedItems(
            IOptimizationInputPieces inputPiecesForJob, string sheetMaterialUid)
        {
            var pieces = inputPiecesForJob.GetPanelsMatchingMaterial(sheetMaterialUid);
            var sheetMaterial = materialsGroup.Sheets.GetMaterialByUID(sheetMaterialUid);
            var subSizes = optimizeSubSizes.CreateSubsheetSizesForMaterial(sheetMaterial, pieces);
            // Trim takes the sides in top, left, bottom, right order, and OverrideGlobalSheetTrim
            // is passed with it to the sizes factory.
            var trim = new Trim(sheetMaterial.SheetTrimTop, sheetMaterial.SheetTrimLeft, sheetMaterial.SheetTrimBottom,
                sheetMaterial.SheetTrimRight);
            var sizes = panelSizesFactory.Create(pieces, sheetMaterial.Size,
                subSizes,
                sheetMaterial.OverrideGlobalSheetTrim, trim);

            // The runner gets the same filtered pieces that were used to build the sizes, so
            // layouts are made only from pieces of this material.
            return optimizePiecesRunner.RunOptimizationOnPiecesForMaterial(pieces, sizes, sheetMaterial);
        }
    }
}
