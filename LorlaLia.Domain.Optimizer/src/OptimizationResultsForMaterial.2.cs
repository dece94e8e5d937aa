/*
 * Runs the optimizer for one sheet material. The job's pieces are narrowed to that material, and
 * sub-sheet sizes are derived from the material and those pieces. Those sizes are combined with
 * the material's full size into the sheet sizes to cut from, which go with the pieces to the
 * runner. All four collaborators are injected, and nothing is stored between calls.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizationResultsForMaterial : IOptimizationResultsForMaterial
    {
        private readonly IMaterialsGroup materialsGroup;

        private readonly IOptimizePiecesRunner optimizePiecesRunner;

        private readonly ISheetSizesFactory inputSheetSizesFactory;

        private readonly IOptimizeSubSizes optimizeSubSizes;

        public OptimizationResultsForMaterial(
            IMaterialsGroup materialsGroup,
            IOptimizePiecesRunner optimizePiecesRunner, 
            ISheetSizesFactory panelSizesFactory,
            IOptimizeSubSizes optimizeSubSizes)
        {
            this.materialsGroup = materialsGroup;
            this.optimizePiecesRunner = optimizePiecesRunner;
            this.inputSheetSizesFactory = panelSizesFactory;
            this.optimizeSubSizes = optimizeSubSizes;
        }

        /// <summary>
        /// One UID drives both the piece filter and the sheet lookup, so the pieces and the sheet
        /// always refer to the same material. Each step feeds the next, so the order cannot change:
        /// the pieces and the material are needed for the sub-sizes, and the sub-sizes are needed
        /// for the sheet sizes.
        /// </summary>
        public IOptimizerResultsForMaterial OptimizatMaterialWithSubSizesUsedInGeneratedItems(
            IOptimizationInputPieces inputPiecesForJob,
            string sheetMaterialUid)
        {
            var inputPiecesForMaterial = inputPiecesForJob.GetPanelsMatchingMaterial(sheetMaterialUid);
            var sheetMaterialOptimize = this.materialsGroup.Sheets.GetMaterialByUID(sheetMaterialUid);
            // The sub-sizes are derived only from the pieces that use this material, not from the
            // whole job.
            var inputSizes = this.optimizeSubSizes.CreateSubsheetSizesForMaterial(sheetMaterialOptimize, inputPiecesForMaterial);
            // The sheet-size factory gets the material's full Size next to the derived sub-sizes,
            // plus the filtered pieces.
            var inputSheetSizes = this.inputSheetSizesFactory.Create(inputPiecesForMaterial, sheetMaterialOptimize.Size, inputSizes);
            // The filtered pieces, the combined sizes and the material all go to the runner, whose
            // result is returned unchanged.
            var materialResult = this.optimizePiecesRunner.RunOptimizationOnPiecesForMaterial(inputPiecesForMaterial, inputSheetSizes, sheetMaterialOptimize);
            return materialResult;
        }
    }
}
