/*
 * Builds the groove layout for a placed panel from the input piece's four per-side groove lists,
 * trading length-side and width-side lists on rotation. Create takes the panel's size as text,
 * with real sizes. CreateForPreview turns its numeric size into invariant-culture text for the
 * same constructor, then rescales each groove in place to the 100 by 150 preview.
 */
namespace LorlaLia.Optimize
{
    using System.Globalization;

    using LorlaLia.Domain.Grooving.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedPanelGroovingFactory : IOptimizedPanelGroovingFactory
    {
        private readonly IGroovingFactory holesFactory;

        public OptimizedPanelGroovingFactory(IGroovingFactory holesFactory)
        {
            this.holesFactory = holesFactory;
        }

        public IOptimizedPanelGrooving Create(
            string panelWidth,
            string panelLength,
            IOptimizationInputPieceGrooving inputPieceGrooving, 
            bool isRotated)
        {
            // When rotated, the groove lists and the width and length strings trade places
            // together, so each side is read against its own size.
            if (isRotated)
            {
                return new OptimizedPanelGrooving(
                    holesFactory,
                    panelLength,
                    panelWidth,
                    inputPieceGrooving.GroovingWidth1,
                    inputPieceGrooving.GroovingWidth2,
                    inputPieceGrooving.GroovingLength1,
                    inputPieceGrooving.GroovingLength2);
            }

            return new OptimizedPanelGrooving(
                holesFactory,
                panelWidth,
                panelLength,
                inputPieceGrooving.GroovingLength1,
                inputPieceGrooving.GroovingLength2,
                inputPieceGrooving.GroovingWidth1,
                inputPieceGrooving.GroovingWidth2);
        }

        public IOptimizedPanelGrooving CreateForPreview(
            double panelWidth,
            double panelLength,
            IOptimizationInputPieceGrooving inputPieceGrooving, 
            bool isRotated)
        {
            // Non-positive sizes become 1.0 before the scale factors and the size strings are
            // made, so both see the clamped value.
            if (panelWidth <= 0) panelWidth = 1.0;
            if (panelLength <= 0) panelLength = 1.0;

            // Scale from actual dimensions to preview dimensions (100 x 150 max)
            var scaleWidth = 100.0 / panelWidth;
            var scaleLength = 150.0 / panelLength;
            
            OptimizedPanelGrooving panelGrooving;

            if (isRotated)
            {
                panelGrooving = new OptimizedPanelGrooving(
                    holesFactory,
                    panelWidth.ToString(CultureInfo.InvariantCulture),
                    panelLength.ToString(CultureInfo.InvariantCulture),
                    inputPieceGrooving.GroovingWidth1,
                    inputPieceGrooving.GroovingWidth2,
                    inputPieceGrooving.GroovingLength1,
                    inputPieceGrooving.GroovingLength2);
            }
            else
            {
                panelGrooving = new OptimizedPanelGrooving(
                    holesFactory,
                    panelWidth.ToString(CultureInfo.InvariantCulture),
                    panelLength.ToString(CultureInfo.InvariantCulture),
                    inputPieceGrooving.GroovingLength1,
                    inputPieceGrooving.GroovingLength2,
                    inputPieceGrooving.GroovingWidth1,
                    inputPieceGrooving.GroovingWidth2);
            }

            // Apply scaling to all grooving segments
            foreach (var grooving in panelGrooving.Length1Groovings)
            {
                // Length-side grooves run along the length, so their Length takes the length
                // factor while Width and Offset take the width factor. For a 200 by 1500 panel
                // (factors 0.5 and 0.1), a 1000 long groove at offset 50 becomes 100 long at
                // offset 25.
                grooving.Width *= scaleWidth;
                grooving.Length *= scaleLength;
                grooving.Offset *= scaleWidth;
            }

            foreach (var grooving in panelGrooving.Length2Groovings)
            {
                grooving.Width *= scaleWidth;
                grooving.Length *= scaleLength;
                grooving.Offset *= scaleWidth;
            }

            foreach (var grooving in panelGrooving.Width1Groovings)
            {
                // Width-side grooves swap the factors: Length takes the width factor and Offset
                // takes the length factor. On the same 200 by 1500 panel, a 160 long groove at
                // offset 300 becomes 80 long at offset 30.
                grooving.Width *= scaleWidth;
                grooving.Length *= scaleWidth;
                grooving.Offset *= scaleLength;
            }

            foreach (var grooving in panelGrooving.Width2Groovings)
            {
                grooving.Width *= scaleWidth;
                grooving.Length *= scaleWidth;
                grooving.Offset *= scaleLength;
            }

            return panelGrooving;
        }
    }
}
