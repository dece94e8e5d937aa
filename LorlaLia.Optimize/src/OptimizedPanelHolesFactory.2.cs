/*
 * Builds parsed holes for a placed panel, swapping the length and width side texts when the piece
 * is rotated. CreateForPreview builds them the same way, then rescales every hole on all four
 * sides in place through adjustHole to fit a 100 by 150 preview box.
 */
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelHolesFactory
    {
        private readonly IHolesFactory _holesFactory;

        public OptimizedPanelHolesFactory(IHolesFactory holesFactory)
        {
            _holesFactory = holesFactory;
        }

        public IOptimizedPanelHoles Create(IOptimizationInputPieceHoles inputPieceHoles, bool isRotated)
        {
            return isRotated
                ? new OptimizedPanelHoles(_holesFactory, inputPieceHoles.HolesWidth1, inputPieceHoles.HolesWidth2, inputPieceHoles.HolesLength1, inputPieceHoles.HolesLength2, isRotated)
                : new OptimizedPanelHoles(_holesFactory, inputPieceHoles.HolesLength1, inputPieceHoles.HolesLength2, inputPieceHoles.HolesWidth1, inputPieceHoles.HolesWidth2, isRotated);
        }

        public IOptimizedPanelHoles CreateForPreview(double panelWidth, double panelLength, IOptimizationInputPieceHoles inputPieceHoles, bool isRotated)
        {
            // Non-positive sizes become 1.0 so the divisions below never divide by zero.
            if (panelWidth <= 0) panelWidth = 1.0;
            if (panelLength <= 0) panelLength = 1.0;

            var maxWidth = 100.0;
            var maxLength = 150.0;

            var scaleByWidth = maxWidth / panelWidth;
            var scaleByLength = maxLength / panelLength;

            // This equals scaleByWidth numerically because maxWidth is also 100, and it is used
            // only for the diameter.
            var scaleChosen = 100.0 / panelWidth;

            var previewPiece = isRotated
                ? new OptimizedPanelHoles(_holesFactory, inputPieceHoles.HolesWidth1, inputPieceHoles.HolesWidth2, inputPieceHoles.HolesLength1, inputPieceHoles.HolesLength2, isRotated)
                : new OptimizedPanelHoles(_holesFactory, inputPieceHoles.HolesLength1, inputPieceHoles.HolesLength2, inputPieceHoles.HolesWidth1, inputPieceHoles.HolesWidth2, isRotated);

            foreach (var hole in previewPiece.Length1Holes)
            {
                adjustHole(hole, scaleByWidth, scaleByLength, scaleChosen);
            }

            foreach (var hole in previewPiece.Length2Holes)
            {
                adjustHole(hole, scaleByWidth, scaleByLength, scaleChosen);
            }

            foreach (var hole in previewPiece.Width1Holes)
            {
                adjustHole(hole, scaleByWidth, scaleByLength, scaleChosen);
            }

            foreach (var hole in previewPiece.Width2Holes)
            {
                adjustHole(hole, scaleByWidth, scaleByLength, scaleChosen);
            }

            return previewPiece;
        }

        /// <summary>
        /// X and Z take the width factor and Y takes the length factor. The diameter scales with
        /// the width, then is raised to at least 5. For example, a hole of diameter 8 on a 600-wide
        /// panel scales to about 1.33 and is then set to 5.
        /// </summary>
        private static void adjustHole(IHole hole, double scaleByWidth, double scaleByLength, double scaleChosen)
        {
            hole.X *= scaleByWidth;
            hole.Y *= scaleByLength;
            hole.Z *= scaleByWidth;

            hole.Diameter *= scaleChosen;
            if (hole.Diameter < 5.0) hole.Diameter = 5.0;
        }
    }
}
