/*
 * Builds optimizer input pieces either from a panel the optimizer already placed or from a freshly
 * generated panel. The first path copies the placed panel's linked input piece into a new one for
 * a chosen sheet material. The second copies the generated panel's size, edging, holes, grooving
 * and identity. Then, if the panel asks for it, it takes the edge-band thickness of each side's
 * edging material off the piece's size.
 */
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationInputPieceFactory : IOptimizationInputPieceFactory
    {
        /// <summary>
        /// Every field comes from the linked input piece except the material, which is taken from
        /// sheetMaterialUID, so the copy can be sent to a different sheet material. The literal 1
        /// fills the slot that OptimizationPiecesFactory fills with Quantity, so the copy stands
        /// for one panel. The panel's grain-rotation override takes the place of a rotate option.
        /// </summary>
        public IOptimizationInputPiece Create(IOptimizedPanel panel, string sheetMaterialUID)
        {
            var optimizationInputPiece = new OptimizationInputPiece(panel.LinkedOptimizationInputPiece.GeneratedPanelUID,
                panel.LinkedOptimizationInputPiece.Length, panel.LinkedOptimizationInputPiece.Width,
                panel.LinkedOptimizationInputPiece.LengthBeforeEdging,
                panel.LinkedOptimizationInputPiece.WidthBeforeEdging,
                1, panel.LinkedOptimizationInputPiece.Priority,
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
                panel.LinkedOptimizationInputPiece.HolesWidth1, panel.LinkedOptimizationInputPiece.HolesWidth2,
                panel.LinkedOptimizationInputPiece.HolesLength1, panel.LinkedOptimizationInputPiece.HolesLength2,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth1,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth2,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingLength1,
                panel.LinkedOptimizationInputPiece.Grooving.GroovingLength2,
                panel.LinkedOptimizationInputPiece.RootParentUID);
            return optimizationInputPiece;
        }

        /// <summary>
        /// Rotation comes from the panel's own CanRotate, the symbol index starts at -1, and the
        /// sheet material is the panel's own MaterialUID. The piece is built at full size first and
        /// reduced afterwards, so the edging step always works on a complete piece.
        /// </summary>
        public IOptimizationInputPiece Create(CanRotateOptions canRotateOptions, IGeneratedPanelItem generatedPanelItem,
            IEdgingMaterial edgingMaterialLength1, IEdgingMaterial edgingMaterialLength2,
            IEdgingMaterial edgingMaterialWidth1, IEdgingMaterial edgingMaterialWidth2)
        {
            var optimizationInputPiece = new OptimizationInputPiece(generatedPanelItem.UID, generatedPanelItem.Height,
                generatedPanelItem.Width, generatedPanelItem.HeightBeforeEdging,
                generatedPanelItem.WidthBeforeEdging, generatedPanelItem.Quantity,
                generatedPanelItem.Priority, generatedPanelItem.CanRotate,
                generatedPanelItem.Name, generatedPanelItem.EdgeLength1MaterialUid,
                generatedPanelItem.EdgeLength2MaterialUid, generatedPanelItem.EdgeWidth1MaterialUid,
                generatedPanelItem.EdgeWidth2MaterialUid, -1, generatedPanelItem.MaterialUID,
                generatedPanelItem.JobInputItemUID, generatedPanelItem.Notes,
                generatedPanelItem.HolesWidth1, generatedPanelItem.HolesWidth2,
                generatedPanelItem.HolesLength1, generatedPanelItem.HolesLength2,
                generatedPanelItem.GroovingWidth1, generatedPanelItem.GroovingWidth2,
                generatedPanelItem.GroovingLength1, generatedPanelItem.GroovingLength2,
                generatedPanelItem.RootParentUID);

            AddEdgingToPiece(generatedPanelItem, optimizationInputPiece, edgingMaterialLength1, edgingMaterialLength2,
                edgingMaterialWidth1, edgingMaterialWidth2);

            return optimizationInputPiece;
        }

        /// <summary>
        /// Length edges run along the length, so their band thickness comes off the width, and
        /// width edges take theirs off the height. Example: a panel 600 wide with 2 mm bands on
        /// both length edges ends up 596 wide. When IncludeEdgingThickness is false the piece keeps
        /// its size and the edging materials are not read.
        /// </summary>
        private void AddEdgingToPiece(IGeneratedPanelItem generatedPanelItem,
            OptimizationInputPiece optimizationInputPiece, IEdgingMaterial edgingMaterialLength1,
            IEdgingMaterial edgingMaterialLength2, IEdgingMaterial edgingMaterialWidth1,
            IEdgingMaterial edgingMaterialWidth2)
        {
            if (!generatedPanelItem.IncludeEdgingThickness)
                return;

            optimizationInputPiece.RemoveEdgingThicknessOffWidth(edgingMaterialLength1.Thickness);
            optimizationInputPiece.RemoveEdgingThicknessOffWidth(edgingMaterialLength2.Thickness);
            optimizationInputPiece.RemoveEdgingThicknessOffHeight(edgingMaterialWidth1.Thickness);
            optimizationInputPiece.RemoveEdgingThicknessOffHeight(edgingMaterialWidth2.Thickness);
        }
    }
}
