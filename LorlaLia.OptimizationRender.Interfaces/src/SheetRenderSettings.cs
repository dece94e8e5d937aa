/*
 * An immutable pair of outline line settings and fill colour for drawing a sheet, set once in the
 * constructor because both setters are private. Unlike the panel settings, it has no label font
 * size.
 */
using System.Windows.Media;

using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public class SheetRenderSettings
    {
        /// <summary>
        /// Rendering settings for an optimized sheet.
        /// </summary>
        /// <param name="renderLine"></param>
        /// <param name="fillColour"></param>
        public SheetRenderSettings(IRenderLine renderLine, Color fillColour)
        {
            RenderLine = renderLine;
            FillColour = fillColour;
        }

        /// <summary>
        /// Rendering settings for the outer optimized sheet lines.
        /// </summary>
        public IRenderLine RenderLine { get; private set; }

        public Color FillColour { get; private set; }
    }
}
