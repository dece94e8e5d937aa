/*
 * Draws one optimized panel onto its sheet in a fixed sequence: the panel rectangle, then its
 * edging, grooving, holes and label, and finally its outside dimensions. The base renderer and
 * rect factory draw the rectangle itself. Edging, grooving and holes go to injected interface
 * renderers, while labels and dimensions go to concrete helpers. The caller's labeler computes the
 * label text once per panel, and both the label step and the dimension step use that text.
 */
namespace LorlaLia.OptimizationRender
{
    using System;

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;

    /// <summary>
    /// the logic that drxaws the panels in an optimized sheet wit hlabels to applyt aheadbanding easier
    /// </summary>
    public class SheetPanelRenderer
    {
        private readonly IBaseRenderer baseRenderer;

        /// <summary>
        /// The edging, grooving and holes renderers are interfaces, so the style of each mark
        /// depends on which implementation the caller passes in.
        /// </summary>
        private readonly ISheetPanelEdgingRenderer sheetPanelEdgingRenderer;

        private readonly ISheetPanelGroovingRenderer sheetPanelGroovingRenderer;

        private readonly ISheetPanelHolesRenderer sheetPanelHolesRenderer;

        private readonly SheetPanelLabelRenderer sheetPanelLabelRenderer;

        private readonly SheetPanelDimensionRenderer sheetPanelDimensionRenderer;

        private readonly RenderRectFactory renderRectFactory;

        /// <summary>Initializes a new instance of the <see cref="SheetPanelRenderer"/> class.</summary>
        /// <param name="renderer">the basic renderer</param>
        /// <param name="sheetPanelEdgingRenderer">the edging logic</param>
        /// <param name="sheetPanelLabelRenderer">the label logig</param>
        /// <param name="sheetPanelDimensionRenderer">the dimesion render logic</param>
        /// <param name="renderRectFactory">rect factory</param>
        public SheetPanelRenderer(
            IBaseRenderer renderer,
            ISheetPanelEdgingRenderer sheetPanelEdgingRenderer,
            ISheetPanelGroovingRenderer sheetPanelGroovingRenderer,
            ISheetPanelHolesRenderer sheetPanelHolesRenderer,
            SheetPanelLabelRenderer sheetPanelLabelRenderer,
            SheetPanelDimensionRenderer sheetPanelDimensionRenderer,
            RenderRectFactory renderRectFactory)
        {
            this.baseRenderer = renderer;
            this.sheetPanelEdgingRenderer = sheetPanelEdgingRenderer;
            this.sheetPanelLabelRenderer = sheetPanelLabelRenderer;
            this.sheetPanelDimensionRenderer = sheetPanelDimensionRenderer;
            this.renderRectFactory = renderRectFactory;
            this.sheetPanelGroovingRenderer = sheetPanelGroovingRenderer;
            this.sheetPanelHolesRenderer = sheetPanelHolesRenderer;
        }

        /// <summary>
        /// Draws an optimized panel
        /// </summary>
        /// <param name="panel">the panels</param>
        /// <param name="panelRenderSettings">the settings of how a rect should be rendered</param>
        /// <param name="edgingRenderSettings">the settings of how an edge should be rendered</param>
        /// <param name="optimizationRenderSettingsGeneral">the app render settings (web, mobile, etc)</param>
        /// <param name="labeler">the label determiner</param>
        /// <param name="sheet">the sheet</param>
        public void Draw(
            IOptimizedPanel panel,
            PanelRenderSettings panelRenderSettings,
            EdgingRenderSettings edgingRenderSettings,
            GroovingRenderSettings holeRenderSettings,
            HoleRenderSettings holesRenderSettings,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral,
            Func<IOptimizedPanel, string> labeler,
            IUniqueOptimizedSheet sheet)
        {
            // The filled rectangle is issued before every other step, so with a renderer that
            // paints in call order the fill does not cover the edging, grooving, holes and label.
            this.DrawPiece(panel, panelRenderSettings);
            this.DrawPieceEdging(panel, edgingRenderSettings);
            // The labeler runs exactly once per panel, and its result feeds both the label and the
            // dimension step; it runs even when DisplayLabelPiece is false.
            var label = labeler(panel);
            this.DrawPieceGrooving(panel, holeRenderSettings, sheet);
            this.DrawPieceHoles(panel, holesRenderSettings, sheet);
            this.DrawLabel(panel, optimizationRenderSettingsGeneral, label);
            // Dimensions are drawn for every panel whatever DisplayLabelPiece says, and they
            // receive the edging line thickness and edging offset along with the label text.
            this.sheetPanelDimensionRenderer.DrawPanelOutsideDimensions(panel, edgingRenderSettings.LineThicknessEdging, edgingRenderSettings.EdgingOffset, label, optimizationRenderSettingsGeneral);
        }

        private void DrawPieceGrooving(IOptimizedPanel panel, IGroovingRenderSettings groovingRenderSettings, IUniqueOptimizedSheet currentSheet)
        {
            // Only the panel's position and grooving data reach the grooving renderer, together
            // with the current sheet, not the whole panel.
            this.sheetPanelGroovingRenderer.DrawPieceGrooving(panel.Position, panel.Grooving, groovingRenderSettings, currentSheet);
        }

        private void DrawPieceHoles(IOptimizedPanel panel, IHoleRenderSettings holeRenderSettings, IUniqueOptimizedSheet currentSheet)
        {
            // As with grooving, the holes renderer receives only the position, the hole data and
            // the sheet.
            this.sheetPanelHolesRenderer.DrawPieceHoles(panel.Position, panel.Holes, holeRenderSettings, currentSheet);
        }

        private void DrawPieceEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings)
        {
            this.sheetPanelEdgingRenderer.DrawPieceEdging(panel, edgingRenderSettings);
        }

        private void DrawLabel(IOptimizedPanel panel, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, string detemrinedText)
        {
            // When label display is off, the label is skipped here; its text has already been
            // computed for the dimension step.
            if (!optimizationRenderSettingsGeneral.DisplayLabelPiece)
            {
                return;
            }

            this.sheetPanelLabelRenderer.DrawPanelLabel(panel, optimizationRenderSettingsGeneral, detemrinedText);
        }

        private void DrawPiece(IOptimizedPanel panel, PanelRenderSettings panelRenderSettings)
        {
            // The rect factory turns the panel's position into the rect that DrawRectangle
            // outlines with the piece line and fills with the piece colour.
            var newRect = this.renderRectFactory.Create(panel.Position);
            this.baseRenderer.DrawRectangle(
                newRect,
                panelRenderSettings.PieceRenderLine,
                panelRenderSettings.PieceFillColor);
        }
    }
}
