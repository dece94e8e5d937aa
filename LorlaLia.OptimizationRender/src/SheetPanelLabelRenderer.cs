/*
 * Draws a panel's label text centred on the panel's middle point. It picks horizontal or vertical
 * text, and when the general settings ask for it, the text follows the input piece's longest side
 * even after the piece was turned during placement.
 */
namespace LorlaLia.OptimizationRender
{
    using System.Windows.Media;

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;

    using static System.Math;

    /// <summary>
    /// the logic that drxaws the panels in an optimized sheet wit hlabels to applyt aheadbanding easier
    /// </summary>
    public class SheetPanelLabelRenderer
    {
        private readonly IBaseRenderer baseRenderer;

        public SheetPanelLabelRenderer(IBaseRenderer renderer)
        {
            this.baseRenderer = renderer;
        }

        public void DrawPanelLabel(IOptimizedPanel panel, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, string text)
        {
            var orientation = RenderOrientation.Horizontal;
            if (optimizationRenderSettingsGeneral.PanelLabelShouldFollowLongestSide)
            {
                // The panel counts as rotated when its placed width, rounded to two decimals,
                // differs from the input piece's width; for example, an input width of 600 placed
                // with a position width of 400 means the piece was turned.
                var rotated = Round(panel.LinkedOptimizationInputPiece.Width, 2) != Round(panel.Position.Width, 2);
                // A piece at least as wide as it is long reads horizontally unless rotated, and a
                // longer piece reads vertically unless rotated, so the text keeps running along
                // the long side as placed.
                if (panel.LinkedOptimizationInputPiece.Width >= panel.LinkedOptimizationInputPiece.Length)
                {
                    orientation = rotated ? RenderOrientation.Vertical : RenderOrientation.Horizontal;
                }
                else
                {
                    orientation = rotated ? RenderOrientation.Horizontal : RenderOrientation.Vertical;
                }
            }

            this.baseRenderer.DrawCentralizedLabel(new RenderPoint(panel.Position.Middle), orientation, text, fontSize: optimizationRenderSettingsGeneral.FontSizeLabelPiece, fillColour: optimizationRenderSettingsGeneral.FontColourLabelPiece.ColourFromHex(Colors.Black));
        }
    }
}
