/*
 * Draws a panel's drilled holes as circles when the general settings enable holes, using the panel
 * position to anchor each edge's holes at a different corner. Draw stores the sheet in a field,
 * then makes four passes over the edge lists. Each pass turns a hole's X and Y offsets into sheet
 * coordinates and hands them to DrawHole. DrawHole reads the stored sheet for its size and draws a
 * circle on a layer named from the hole's diameter and Z. Draw must run first, because the private
 * methods rely on the sheet it sets.
 */
namespace LorlaLia.OptimizationRender
{
    #region
    using Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Domain.Holes.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;
    using Optimize.Interfaces;
    #endregion
    public class DrawHoles : IDrawHoles
    {
        #region Fields

        private readonly IBaseRenderer renderer;
        /// <summary>
        /// Overwritten on every Draw call that gets past the settings check, and read only by
        /// DrawHole; a null sheet is allowed and gives a null sheet size.
        /// </summary>
        private IUniqueOptimizedSheet currentSheet;
        private readonly IOptimizationRenderSettingsGeneral generalSettings;

        #endregion

        #region Constructors

        public DrawHoles(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral) {
            generalSettings = optimizationRenderSettingsGeneral;
            this.renderer = renderer;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns before touching currentSheet when holes are hidden, so the field keeps the
        /// previous call's sheet; all four edges share the one RenderLine from the hole settings.
        /// </summary>
        public void Draw(IOptimizedPosition position, IOptimizedPanelHoles holes, IHoleRenderSettings holeRenderSettings, IUniqueOptimizedSheet sheet) {
            if (!generalSettings.DisplayHoles) {
                return;
            }
            currentSheet = sheet;
            DrawLength1Holes(position, holes, holeRenderSettings.RenderLine);
            DrawLength2Holes(position, holes, holeRenderSettings.RenderLine);
            DrawWidth1Holes(position, holes, holeRenderSettings.RenderLine);
            DrawWidth2Holes(position, holes, holeRenderSettings.RenderLine);
        }

        #endregion

        #region Methods

        private void DrawHole(float x,
                              float y,
                              float z,
                              float diameter,
                              IRenderLine renderLine,
                              string layerName) {
            // With no sheet, the null-conditional passes a null size through to the renderer
            // instead of throwing.
            var sheetSize = currentSheet?.Size;
            // The renderer takes a radius, so an 8 diameter becomes a 4 radius.
            var radius = diameter/2;
            // A new Layer object is built for every circle; holes with the same diameter and Z
            // produce equal layer names and so group together in the export.
            renderer.DrawCircle(x,
                                y,
                                z,
                                radius,
                                sheetSize,
                                renderLine,
                                new netDxf.Tables.Layer(layerName));
        }

        private void DrawWidth1Holes(IOptimizedPosition position,
                                     IOptimizedPanelHoles holes,
                                     IRenderLine renderLine) {
            // Width1 offsets are added to Left and Top: Left 100, Top 50, X 32, Y 9 give (132,
            // 59); doubles are narrowed to float only at the call.
            foreach (var hole in holes.Width1Holes) {
                var x = GetLeft(position) + hole.X;
                var y = GetTop(position) + hole.Y;
                var layerName = GetHoleLayerName(hole);
                DrawHole((float) x,
                         (float) y,
                         (float) hole.Z,
                         (float) hole.Diameter,
                         renderLine,
                         layerName);
            }
        }

        private void DrawWidth2Holes(IOptimizedPosition position,
                                     IOptimizedPanelHoles holes,
                                     IRenderLine renderLine) {
            // Width2 mirrors Width1 from the opposite corner, subtracting from Right and Bottom:
            // Right 700, Bottom 450, X 32, Y 9 give (668, 441).
            foreach (var hole in holes.Width2Holes) {
                var x = GetRight(position) - hole.X;
                var y = GetBottom(position) - hole.Y;
                var layerName = GetHoleLayerName(hole);
                DrawHole((float) x,
                         (float) y,
                         (float) hole.Z,
                         (float) hole.Diameter,
                         renderLine,
                         layerName);
            }
        }

        /// <summary>
        /// Diameter 5 and Z 12 give "HSpec5mmMachin...12"; the numbers are formatted with the
        /// current culture, and a decimal comma or dot both survive sanitizing.
        /// </summary>
        private static string GetHoleLayerName(IHole hole) {
            return SanitizeLayerName("HSpec" + hole.Diameter + "mmMachin..." + hole.Z);
        }

        /// <summary>
        /// Every run of characters other than letters, digits, colon, comma and period is removed,
        /// so a minus sign or space disappears and a Z of -3 yields the same name as 3.
        /// </summary>
        private static string SanitizeLayerName(string name) {
            return System.Text.RegularExpressions.Regex.Replace(name, @"[^0-9a-zA-Z:,.]+", "", System.Text.RegularExpressions.RegexOptions.Compiled);
        }

        private void DrawLength1Holes(IOptimizedPosition position,
                                      IOptimizedPanelHoles holes,
                                      IRenderLine renderLine) {
            // Length1 runs from Left and Bottom, subtracting Y: Left 100, Bottom 450, X 20, Y 15
            // give (120, 435).
            foreach (var hole in holes.Length1Holes) {
                var x = GetLeft(position) + hole.X;
                var y = GetBottom(position) - hole.Y;
                var layerName = GetHoleLayerName(hole);
                DrawHole((float) x,
                         (float) y,
                         (float) hole.Z,
                         (float) hole.Diameter,
                         renderLine,
                         layerName);
            }
        }

        private void DrawLength2Holes(IOptimizedPosition position,
                                      IOptimizedPanelHoles holes,
                                      IRenderLine renderLine) {
            // Length2 runs from Right and Top, subtracting X and adding Y: Right 700, Top 50, X
            // 20, Y 15 give (680, 65).
            foreach (var hole in holes.Length2Holes) {
                var x = GetRight(position) - hole.X;
                var y = GetTop(position) + hole.Y;
                var layerName = GetHoleLayerName(hole);
                DrawHole((float) x,
                         (float) y,
                         (float) hole.Z,
                         (float) hole.Diameter,
                         renderLine,
                         layerName);
            }
        }

        /// <summary>
        /// The four edge accessors return the position's values unchanged.
        /// </summary>
        private static double GetTop(IOptimizedPosition position) {
            return position.Top;
        }

        private static double GetRight(IOptimizedPosition position) {
            return position.Right;
        }

        private static double GetBottom(IOptimizedPosition position) {
            return position.Bottom;
        }

        private static double GetLeft(IOptimizedPosition position) {
            return position.Left;
        }

        #endregion
    }
}
