/*
 * Builds OptimizationInputPiece values for the optimizer from two sources. The first is a panel
 * that already has an optimization result, rebuilt for a given sheet material. The second is a
 * generated panel item together with its four edging materials. The second path constructs the
 * piece and then, only when the item asks for edging thickness to be included, takes each edge's
 * thickness off the piece's dimensions. Both paths call the same positional constructor, so
 * argument order alone decides which value fills which slot.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Optimize;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;

    public class OptimizationInputPieceFactory : IOptimizationInputPieceFactory
    {
        public OptimizationInputPieceFactory()
        {
        }

        /// <summary>
        /// Copies every value from the panel's LinkedOptimizationInputPiece except two: the
        /// quantity is fixed at 1, and the material UID is replaced by sheetMaterialUID. The result
        /// is one piece for one panel, aimed at the given sheet material. The linked piece, its
        /// Edging and its Grooving are all dereferenced, so a null in any of them throws
        /// NullReferenceException. Holes are read straight from the linked piece, while grooving
        /// values come through its Grooving object.
        /// </summary>
        public IOptimizationInputPiece Create(
            IOptimizedPanel panel,
            string sheetMaterialUID)
        {
            var piece = new OptimizationInputPiece(
                panel.LinkedOptimizationInputPiece.GeneratedPanelUID, 
                panel.LinkedOptimizationInputPiece.Length, 
                panel.LinkedOptimizationInputPiece.Width, 
                panel.LinkedOptimizationInputPiece.LengthBeforeEdging, 
                panel.LinkedOptimizationInputPiece.WidthBeforeEdging, 
                1, 
                panel.LinkedOptimizationInputPiece.Priority, 
                panel.LinkedOptimizationInputPiece.OverrideMaterialGrainRotation,                                           
                panel.LinkedOptimizationInputPiece.Name, 
                panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid, 
                panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid, 
                panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid, 
                panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid, 
                panel.LinkedOptimizationInputPiece.SymbolIndex,
                sheetMaterialUID, 
                panel.LinkedOptimizationInputPiece.InputItemUID,                                           
                panel.LinkedOptimizationInputPiece.Notes,
                panel.LinkedOptimizationInputPiece.HolesWidth1,
                panel.LinkedOptimizationInputPiece.HolesWidth2,
                panel.LinkedOptimizationInputPiece.HolesLength1,
                panel.LinkedOptimizationInputPiece.HolesLength2,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth1,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth2,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingLength1,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingLength2);
            return piece;
        }

        /// <summary>
        /// Builds a piece from a generated panel item. The sixth and seventh arguments here are
        /// Quantity then Priority, while OptimizationPiecesFactory passes Quantity then 1 in the
        /// same slots. canRotateOptions is not used; rotation comes from the item's CanRotate.
        /// </summary>
        public IOptimizationInputPiece Create(
            CanRotateOptions canRotateOptions,
            LorlaLia.Domain.GeneratedItems.Interfaces.IGeneratedPanelItem generatedPanelItem,
            IEdgingMaterial edgingMaterialLength1,
            IEdgingMaterial edgingMaterialLength2,
            IEdgingMaterial edgingMaterialWidth1,
            IEdgingMaterial edgingMaterialWidth2)
        {
            // Height and HeightBeforeEdging fill the slots where the first Create passes Length
            // and LengthBeforeEdging. The symbol index is -1 instead of a value from an earlier
            // piece. Edge material UIDs come from the item itself; the four edging-material
            // arguments are used only for thickness below.
            var piece = new LorlaLia.Optimize.OptimizationInputPiece(
                generatedPanelItem.UID, 
                generatedPanelItem.Height, 
                generatedPanelItem.Width, 
                generatedPanelItem.HeightBeforeEdging, 
                generatedPanelItem.WidthBeforeEdging, 
                generatedPanelItem.Quantity, 
                generatedPanelItem.Priority, 
                generatedPanelItem.CanRotate, 
                generatedPanelItem.Name, 
                generatedPanelItem.EdgeLength1MaterialUid, 
                generatedPanelItem.EdgeLength2MaterialUid, 
                generatedPanelItem.EdgeWidth1MaterialUid, 
                generatedPanelItem.EdgeWidth2MaterialUid, 
                -1,
                generatedPanelItem.MaterialUID, 
                generatedPanelItem.JobInputItemUID, 
                generatedPanelItem.Notes,
                generatedPanelItem.HolesWidth1,
                generatedPanelItem.HolesWidth2,
                generatedPanelItem.HolesLength1,
                generatedPanelItem.HolesLength2,
                generatedPanelItem.GroovingWidth1,
                generatedPanelItem.GroovingWidth2,
                generatedPanelItem.GroovingLength1,
                generatedPanelItem.GroovingLength2);

            // Must run after construction because it changes the piece it is given; the piece
            // returned is this adjusted one.
            this.AdjustForEdging(generatedPanelItem, piece, edgingMaterialLength1, edgingMaterialLength2, edgingMaterialWidth1, edgingMaterialWidth2);

            return piece;
        }

        /// <summary>
        /// The two length edges reduce the width and the two width edges reduce the height, with
        /// one call per edge passing that edge's thickness. When IncludeEdgingThickness is false
        /// the method returns before reading any edging material, so null materials only matter
        /// when the flag is true.
        /// </summary>
        private void AdjustForEdging(LorlaLia.Domain.GeneratedItems.Interfaces.IGeneratedPanelItem generatedPanelItem, LorlaLia.Optimize.OptimizationInputPiece piece, IEdgingMaterial edgingMaterialLength1, IEdgingMaterial edgingMaterialLength2, IEdgingMaterial edgingMaterialWidth1, IEdgingMaterial edgingMaterialWidth2)
        {
            if (!generatedPanelItem.IncludeEdgingThickness)
            {
                return;
            }

            piece.RemoveEdgingThicknessOffWidth(edgingMaterialLength1.Thickness);
            piece.RemoveEdgingThicknessOffWidth(edgingMaterialLength2.Thickness);
            piece.RemoveEdgingThicknessOffHeight(edgingMaterialWidth1.Thickness);
            piece.RemoveEdgingThicknessOffHeight(edgingMaterialWidth2.Thickness);
        }
    }
}
