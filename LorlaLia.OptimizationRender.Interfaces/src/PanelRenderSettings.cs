/*
 * An immutable bundle of the outline line settings, fill colour and label font size used to draw
 * one placed panel. The constructor sets every value once, because every setter is private.
 */
using System.Windows.Media;

using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public class PanelRenderSettings
    {
        /// <summary>
        /// Rendering settings for an optimized panel.
        /// </summary>
        /// <param name="pieceRenderLine"></param>
        /// <param name="pieceFillColor"></param>
        /// <param name="fontSizeLabelPiece"></param>
        public PanelRenderSettings(IRenderLine pieceRenderLine, Color pieceFillColor, int fontSizeLabelPiece)
        {
            PieceRenderLine = pieceRenderLine;
            PieceFillColor = pieceFillColor;
            FontSizeLabelPiece = fontSizeLabelPiece;
        }

        /// <summary>
        /// Rendering settings for the outer optimized panel lines.
        /// </summary>
        public IRenderLine PieceRenderLine { get; private set; }

        public Color PieceFillColor { get; private set; }

        /// <summary>
        /// The font size for the panel's label text is a plain int with no range check, so zero or
        /// negative values reach whichever renderer reads it.
        /// </summary>
        public int FontSizeLabelPiece { get; private set; }
    }
}
