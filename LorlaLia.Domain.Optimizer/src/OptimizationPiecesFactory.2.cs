/*
 * Turns a job's generated items into an OptimizationInputPieces collection. Only panel items are
 * kept, and each becomes one OptimizationInputPiece copied value by value from the item. The
 * collection is built from the localization settings passed with each call and the panel settings
 * supplied at construction.
 */
namespace LorlaLia.Domain.Optimizer
{
    using System.Collections.Generic;
    using System.Linq;

    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using LorlaLia.Optimize;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;

    public class OptimizationPiecesFactory : IOptimizationPiecesFactory
    {
        private readonly OptimizationPieceRotation optimizationPieceRotation;

        private readonly IInputItemPanelSettings inputItemSawSettings;

        public OptimizationPiecesFactory(
            OptimizationPieceRotation optimizationPieceRotation,
            IInputItemPanelSettings inputItemPanelSettings)
        {
            this.optimizationPieceRotation = optimizationPieceRotation;
            this.inputItemSawSettings = inputItemPanelSettings;
        }
                
        /// <summary>
        /// Returns a collection even when no panel items are present, because the collection is
        /// created before the loop. Each item's own Quantity is carried over, so one piece can
        /// stand for several identical panels.
        /// </summary>
        public IOptimizationInputPieces Create(
            IEnumerable<IGeneratedItem> generatedItems,
            ISettingsLocalization settings)
        {
            // Built once per call, so every piece added below shares the same settings objects.
            IOptimizationInputPieces saveOptimizationInputPieces = new OptimizationInputPieces(settings, this.inputItemSawSettings);

            // OfType drops items that are not IGeneratedPanelItem, along with null entries,
            // without raising an error.
            var generatedPieces = generatedItems.OfType<IGeneratedPanelItem>();

            foreach (var generatedPiece in generatedPieces)
            {
                // Arguments here are Quantity then 1 in the slots where the other factory passes
                // Quantity then Priority. -1 is passed as the symbol index, as in the other
                // factory.
                var piece = new OptimizationInputPiece(
                    generatedPiece.UID, 
                    generatedPiece.Height, 
                    generatedPiece.Width, 
                    generatedPiece.HeightBeforeEdging, 
                    generatedPiece.WidthBeforeEdging, 
                    generatedPiece.Quantity, 
                    1, 
                    generatedPiece.CanRotate, 
                    generatedPiece.Name, 
                    generatedPiece.EdgeLength1MaterialUid, 
                    generatedPiece.EdgeLength2MaterialUid, 
                    generatedPiece.EdgeWidth1MaterialUid, 
                    generatedPiece.EdgeWidth2MaterialUid, 
                    -1,
                    generatedPiece.MaterialUID, 
                    generatedPiece.JobInputItemUID, 
                    generatedPiece.Notes,
                    generatedPiece.HolesWidth1,
                    generatedPiece.HolesWidth2,
                    generatedPiece.HolesLength1,
                    generatedPiece.HolesLength2,
                    generatedPiece.GroovingWidth1,
                    generatedPiece.GroovingWidth2,
                    generatedPiece.GroovingLength1,
                    generatedPiece.GroovingLength2);
                // Pieces are added in the order the generated items are enumerated. Unlike the
                // item path in OptimizationInputPieceFactory, no edging thickness is removed here,
                // so Height and Width go in exactly as the item states them.
                saveOptimizationInputPieces.Add(piece);
            }

            return saveOptimizationInputPieces;
        }
    }
}
