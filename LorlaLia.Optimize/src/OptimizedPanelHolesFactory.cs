/*
 * Builds the hole layout for a placed panel from the input piece's four per-side hole lists,
 * trading the length-side and width-side lists when the panel is rotated. Create hands over the
 * lists at real size. CreateForPreview builds the same layout and then scales every hole in place
 * so the panel fits a 100 by 150 preview. Both methods share one holes factory, which is passed
 * into every OptimizedPanelHoles they build.
 */
namespace LorlaLia.Optimize
{
    using LorlaLia.Domain.Holes.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedPanelHolesFactory : IOptimizedPanelHolesFactory
    {
        private readonly IHolesFactory holesFactory;

        public OptimizedPanelHolesFactory(IHolesFactory holesFactory)
        {
            this.holesFactory = holesFactory;
        }

        public IOptimizedPanelHoles Create(IOptimizationInputPieceHoles inputPieceHoles, bool isRotated)
        {
            // Rotation swaps which input sides feed the first and second pairs of lists. Unrotated
            // gets Length1, Length2, Width1, Width2; rotated gets Width1, Width2, Length1,
            // Length2. The rotation flag is also passed on.
            if (isRotated)
            {
                return new OptimizedPanelHoles(
                    holesFactory,
                    inputPieceHoles.HolesWidth1,
                    inputPieceHoles.HolesWidth2,
                    inputPieceHoles.HolesLength1,
                    inputPieceHoles.HolesLength2,
                    isRotated);
            }
            
            return new OptimizedPanelHoles(
                holesFactory,
                inputPieceHoles.HolesLength1,
                inputPieceHoles.HolesLength2,
                inputPieceHoles.HolesWidth1,
                inputPieceHoles.HolesWidth2,
                isRotated);
        }

        public IOptimizedPanelHoles CreateForPreview(
            double panelWidth, 
            double panelLength, 
            IOptimizationInputPieceHoles inputPieceHoles,
            bool isRotated)
        {
            // A zero or negative size is replaced by 1.0, so the scale factors below never divide
            // by zero and never turn negative.
            if (panelWidth <= 0) panelWidth = 1.0;
            if (panelLength <= 0) panelLength = 1.0;

            // Width maps to 100 preview units and length to 150. For example, a 500 by 750 panel
            // gives 0.2 for both. The diameter uses the width factor, so holes keep their shape
            // whatever the length factor is.
            var scaleWidth = 100.0 / panelWidth;
            var scaleLength = 150.0 / panelLength;
            var scaleDiameter = 100.0 / panelWidth;
            
            OptimizedPanelHoles panelHoles;

            if (isRotated)
            {
                panelHoles = new OptimizedPanelHoles(
                    holesFactory,
                    inputPieceHoles.HolesWidth1,
                    inputPieceHoles.HolesWidth2,
                    inputPieceHoles.HolesLength1,
                    inputPieceHoles.HolesLength2,
                    isRotated);
            }
            else
            {
                panelHoles = new OptimizedPanelHoles(
                    holesFactory,
                    inputPieceHoles.HolesLength1,
                    inputPieceHoles.HolesLength2,
                    inputPieceHoles.HolesWidth1,
                    inputPieceHoles.HolesWidth2,
                    isRotated);
            }

            // All four side lists go through the same scaling, so a hole's scaled position does
            // not depend on which side it sits on.
            foreach(var hole in panelHoles.Length1Holes)
            {
                ScaleHole(hole, scaleWidth, scaleLength, scaleDiameter);
            }

            foreach (var hole in panelHoles.Length2Holes)
            {
                ScaleHole(hole, scaleWidth, scaleLength, scaleDiameter);
            }

            foreach(var hole in panelHoles.Width1Holes)
            {
                ScaleHole(hole, scaleWidth, scaleLength, scaleDiameter);
            }

            foreach(var hole in panelHoles.Width2Holes)
            {
                ScaleHole(hole, scaleWidth, scaleLength, scaleDiameter);
            }

            return panelHoles;
        }

        /// <summary>
        /// Changes the hole through its setters rather than building a new one. X and Z take the
        /// width factor and Y takes the length factor.
        /// </summary>
        private static void ScaleHole(IHole hole, double scaleWidth, double scaleLength, double scaleDiameter)
        {
            hole.X *= scaleWidth;
            hole.Y *= scaleLength;
            hole.Z *= scaleWidth;
            hole.Diameter *= scaleDiameter;
            // A floor of 5 keeps small holes visible. On a 500 wide panel, an 8 diameter scales to
            // 1.6 and is raised to 5.
            if (hole.Diameter < 5) hole.Diameter = 5;
        }
    }
}
