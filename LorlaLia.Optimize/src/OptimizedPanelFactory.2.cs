/*
 * Turns one placement result into a panel. A placement is an input piece, its integer edge
 * coordinates on the sheet and a rotation flag. The coordinates become a position with a size.
 * Edging, grooving and holes are each rebuilt by their own factory with the same rotation flag, so
 * they follow the part's turn. The settings and the measurement-to-text converter are handed on to
 * the panel unchanged.
 */
using System.Globalization;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelFactory
    {
        readonly OptimizedPanelEdgingFactory _optimizedPanelEdgingFactory;
        readonly OptimizedPanelGroovingFactory _optimizedPanelGroovingFactory;
        readonly OptimizedPanelHolesFactory _optimizedPanelHolesFactory;
        readonly IOptimizedPositionFactory _optimizedPositionFactory;
        readonly ISettingsLocalization _settings;
        readonly IConvertMeasurementToText _convertMeasurementToText;

        public OptimizedPanelFactory(
            OptimizedPanelEdgingFactory optimizedPanelEdgingFactory,
            OptimizedPanelGroovingFactory optimizedPanelGroovingFactory,
            OptimizedPanelHolesFactory optimizedPanelHolesFactory,
            IOptimizedPositionFactory optimizedPositionFactory,
            ISettingsLocalization settings,
            IConvertMeasurementToText convertMeasurementToText
            )
        {
            _optimizedPanelEdgingFactory = optimizedPanelEdgingFactory;
            _optimizedPanelGroovingFactory = optimizedPanelGroovingFactory;
            _optimizedPanelHolesFactory = optimizedPanelHolesFactory;
            _optimizedPositionFactory = optimizedPositionFactory;
            _settings = settings;
            _convertMeasurementToText = convertMeasurementToText;
        }

        /// <summary>
        /// left, top, right and bottom are edges, not a size: 100, 50, 700, 450 gives a 600 by 400
        /// position.
        /// </summary>
        public IOptimizedPanel Create(
            IOptimizationInputPiece optimizationInputPiece,
            int left,
            int top,
            int right,
            int bottom,
            bool rotated,
            string name)
        {
            var leftDbl = left.ConvertToDouble();
            var topDbl = top.ConvertToDouble();
            var rightDbl = right.ConvertToDouble();
            var bottomDbl = bottom.ConvertToDouble();

            var optimizedPanelPosition = _optimizedPositionFactory.Create(leftDbl, topDbl, rightDbl, bottomDbl);
            // The rotation flag decides whether length and width edging swap places.
            var optimizedPanelEdging = _optimizedPanelEdgingFactory.Create(optimizationInputPiece.Edging, rotated);

            // The piece's width and length go in as invariant-culture text, width first, so the
            // decimal separator does not depend on the machine's locale.
            var optimizedPanelGrooving = _optimizedPanelGroovingFactory.Create(
                optimizationInputPiece.Width.ToString(CultureInfo.InvariantCulture),
                optimizationInputPiece.Length.ToString(CultureInfo.InvariantCulture),
                optimizationInputPiece.Grooving,
                rotated);

            // Holes get the same rotation flag, so they stay on the same faces of the part as the
            // edging and grooving.
            var optimizedPanelHoles = _optimizedPanelHolesFactory.Create(optimizationInputPiece.Holes, rotated);

            // The input piece is kept as the panel's link, and the name is passed through
            // unchanged.
            return new OptimizedPanel(optimizationInputPiece,
                                      optimizedPanelPosition,
                                      optimizedPanelEdging,
                                      optimizedPanelGrooving,
                                      optimizedPanelHoles,
                                      _settings,
                                      _convertMeasurementToText,
                                      name);
        }
    }
}
