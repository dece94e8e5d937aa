/*
 * Turns a piece's grooving text into parsed grooves for a placed panel, either at true size or
 * scaled into a fixed preview box. Create picks the side order from the rotation flag.
 * CreateForPreview parses the same way, then rescales in place every groove that Parse returned.
 */
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Grooving.Interfaces;
using System.Globalization;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelGroovingFactory
    {
        private readonly IGroovingFactory _holesFactory;

        public OptimizedPanelGroovingFactory(IGroovingFactory holesFactory)
        {
            _holesFactory = holesFactory;
        }

        /// <summary>
        /// Rotation swaps which input sides land in the length and width slots, and the panel sizes
        /// with them, so each side is read against its own size.
        /// </summary>
        public IOptimizedPanelGrooving Create(string panelWidth, string panelLength, IOptimizationInputPieceGrooving inputPieceGrooving, bool isRotated)
        {
            // Example: with width 400, length 600 and rotation, GroovingWidth1 lands in
            // Length1Groovings and is still parsed against 400.
            return isRotated
                ? new OptimizedPanelGrooving(_holesFactory, panelLength, panelWidth, inputPieceGrooving.GroovingWidth1, inputPieceGrooving.GroovingWidth2, inputPieceGrooving.GroovingLength1, inputPieceGrooving.GroovingLength2)
                : new OptimizedPanelGrooving(_holesFactory, panelWidth, panelLength, inputPieceGrooving.GroovingLength1, inputPieceGrooving.GroovingLength2, inputPieceGrooving.GroovingWidth1, inputPieceGrooving.GroovingWidth2);
        }

        public IOptimizedPanelGrooving CreateForPreview(double panelWidth, double panelLength, IOptimizationInputPieceGrooving inputPieceGrooving, bool isRotated)
        {
            // Non-positive sizes become 1.0 so the scale divisions below never divide by zero or
            // flip the sign.
            if (panelWidth <= 0) panelWidth = 1.0;
            if (panelLength <= 0) panelLength = 1.0;

            // The preview box is 100 wide and 150 long, and each axis has its own factor: a 500 by
            // 750 panel gives 0.2 on both axes, while a 500 by 500 panel gives 0.2 and 0.3.
            const double maxWidth = 100.0;
            const double maxLength = 150.0;

            var scaleByWidth = maxWidth / panelWidth;
            var scaleByLength = maxLength / panelLength;

            // Both branches pass the sizes in width, length order, formatted with the invariant
            // culture so the decimal separator is a point. Only the side texts swap with rotation.
            var previewGrooving = isRotated
                ? new OptimizedPanelGrooving(_holesFactory, panelWidth.ToString(CultureInfo.InvariantCulture), panelLength.ToString(CultureInfo.InvariantCulture), inputPieceGrooving.GroovingWidth1, inputPieceGrooving.GroovingWidth2, inputPieceGrooving.GroovingLength1, inputPieceGrooving.GroovingLength2)
                : new OptimizedPanelGrooving(_holesFactory, panelWidth.ToString(CultureInfo.InvariantCulture), panelLength.ToString(CultureInfo.InvariantCulture), inputPieceGrooving.GroovingLength1, inputPieceGrooving.GroovingLength2, inputPieceGrooving.GroovingWidth1, inputPieceGrooving.GroovingWidth2);

            // Length-side grooves take the length factor for their length, and the width factor
            // for their width and offset.
            foreach (var groove in previewGrooving.Length1Groovings)
            {
                groove.Width *= scaleByWidth;
                groove.Length *= scaleByLength;
                groove.Offset *= scaleByWidth;
            }

            foreach (var groove in previewGrooving.Length2Groovings)
            {
                groove.Width *= scaleByWidth;
                groove.Length *= scaleByLength;
                groove.Offset *= scaleByWidth;
            }

            // Width-side grooves use the width factor for width and length, and the length factor
            // for offset.
            foreach (var groove in previewGrooving.Width1Groovings)
            {
                groove.Width *= scaleByWidth;
                groove.Length *= scaleByWidth;
                groove.Offset *= scaleByLength;
            }

            foreach (var groove in previewGrooving.Width2Groovings)
            {
                groove.Width *= scaleByWidth;
                groove.Length *= scaleByWidth;
                groove.Offset *= scaleByLength;
            }

            return previewGrooving;
        }
    }
}
