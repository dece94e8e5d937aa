/*
 * Turns a job's generated items into the optimizer's input collection, one piece per panel item.
 * The type filter drops items that are not panels, and an empty or panel-free input still yields a
 * collection that carries the settings.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationPiecesFactory : IOptimizationPiecesFactory
    {
        private readonly OptimizationPieceRotation _optimizationPieceRotation;
        private readonly IInputItemPanelSettings _inputItemPanelSettings;

        public OptimizationPiecesFactory(OptimizationPieceRotation optimizationPieceRotation,
            IInputItemPanelSettings inputItemPanelSettings)
        {
            _optimizationPieceRotation = optimizationPieceRotation;
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        public IOptimizationInputPieces Create(IEnumerable<IGeneratedItem> generatedItems,
            ISettingsLocalization settings)
        {
            // The collection is built with both the localization and the panel settings before any
            // piece is added to it.
            IOptimizationInputPieces inputPieces = new OptimizationInputPieces(settings, _inputItemPanelSettings);
            var panelItems = generatedItems.OfType<IGeneratedPanelItem>();
            foreach (var panelItem in panelItems)
            {
                // Panel height becomes the piece length. The panel's quantity goes in the count
                // slot, priority is fixed at 1, the symbol index is -1, and rotation comes from
                // CanRotate. Edging thickness is not deducted here, unlike in
                // OptimizationInputPieceFactory.
                var newInputPiece = new OptimizationInputPiece(panelItem.UID, panelItem.Height, panelItem.Width,
                    panelItem.HeightBeforeEdging, panelItem.WidthBeforeEdging,
                    panelItem.Quantity, 1, panelItem.CanRotate,
                    panelItem.Name, panelItem.EdgeLength1MaterialUid, panelItem.EdgeLength2MaterialUid,
                    panelItem.EdgeWidth1MaterialUid, panelItem.EdgeWidth2MaterialUid, -1, panelItem.MaterialUID,
                    panelItem.JobInputItemUID, panelItem.Notes,
                    panelItem.HolesWidth1, panelItem.HolesWidth2, panelItem.HolesLength1,
                    panelItem.HolesLength2, panelItem.GroovingWidth1,
                    panelItem.GroovingWidth2, panelItem.GroovingLength1, panelItem.GroovingLength2,
                    panelItem.RootParentUID);
                inputPieces.Add(newInputPiece);
            }

            return inputPieces;
        }
    }
}
