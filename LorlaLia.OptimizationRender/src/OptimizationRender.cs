/*
 * Renders one optimized sheet by building per-call renderers and settings objects around the
 * shared base renderer. The renderers come from the given settings and factories. Drawing then
 * runs in a fixed order: the sheet itself first, then its panels with their edging, grooving, hole
 * and label settings, then the cut lines last. The panel labeler is either the caller's special
 * labeler or one chosen from the general settings.
 */
namespace LorlaLia.OptimizationRender
{
    using System;

    using Infrastructure.Interfaces;

    using Interfaces;

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Measurements;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public partial class OptimizationRender : IOptimizationRender
    {
        /// <summary>
        /// The render settings that the interface's Draw uses are the renderer's own.
        /// </summary>
        public OptimizationRender(
            IBaseRenderer renderer,
            IConvertMeasurementToText convertMeasurementToText,
            SheetPanelsFactory sheetPanelsFactory,
            RenderRectFactory renderRectFactory,
            PanelLabelTextDeterminer panelLabelTextDeterminer,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
            : this(renderer, convertMeasurementToText, sheetPanelsFactory, renderRectFactory, panelLabelTextDeterminer, lorlaLiaEnvironment, renderer.OptimizationRenderSettings)
        {
        }

        public void Draw(
            IUniqueOptimizedSheet sheet,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral,
            IOptimizationRenderSettings optimizationRenderSettings,
            IEdgingDashPatterns edgingDashPatterns,
            Func<IOptimizedPanel, string> specialLabeler = null)
        {
            // A caller-supplied labeler takes precedence; otherwise the label text rule comes from
            // the general settings.
            var panelLabler = this.DeterminePanelLabler(optimizationRenderSettingsGeneral, specialLabeler);
            // The sheet renderer uses the settings passed to this call, not the ones stored on the
            // base renderer.
            SheetRender sheetRender = new SheetRender(
                this.convertMeasurementToText,
                optimizationRenderSettings,
                this.baseRenderer,
                optimizationRenderSettingsGeneral,
                this.renderRectFactory);
            // The panels renderer comes from the injected factory, and the cut-lines renderer also
            // receives the environment; both draw through the same base renderer.
            SheetPanelsRender sheetPanelsRender = this.sheetPanelsFactory.Create(this.baseRenderer);
            CutLinesRender cutLinesRender = new CutLinesRender(this.baseRenderer,this.lorlaLiaEnvironment);
           
            EdgingOffsetCalculator edgingOffsetCalculator = new EdgingOffsetCalculator(this.baseRenderer);
            // The edging offset is derived from the edging line thickness through the base
            // renderer. It is handed to EdgingRenderSettings along with the dash patterns, and the
            // panel edging is drawn from those settings.
            double edgeingOffset = edgingOffsetCalculator.CalculateEdgingOffset(optimizationRenderSettingsGeneral.LineThicknessEdging);

            // Each settings object bundles the line, fill or font values for one kind of element,
            // taken from the general settings.
            EdgingRenderSettings edgingRenderSettings = new EdgingRenderSettings(optimizationRenderSettingsGeneral.EdgingRenderLine, edgeingOffset, edgingDashPatterns, optimizationRenderSettingsGeneral.LineThicknessEdging);
            GroovingRenderSettings groovingRenderSettings = new GroovingRenderSettings(optimizationRenderSettingsGeneral.GroovingRenderLine);
            HoleRenderSettings holeRenderSettings = new HoleRenderSettings(optimizationRenderSettingsGeneral.HoleRenderLine);
            PanelRenderSettings panelRenderSettings = new PanelRenderSettings(optimizationRenderSettingsGeneral.PieceRenderLine, optimizationRenderSettingsGeneral.PieceFillColor, optimizationRenderSettingsGeneral.FontSizeLabelPiece);
            SheetRenderSettings sheetRenderSettings = new SheetRenderSettings(optimizationRenderSettingsGeneral.SheetRenderLine, optimizationRenderSettingsGeneral.SheetFillColor);
            // The sheet background is drawn first, before anything placed on it.
            sheetRender.Draw(sheet, sheetRenderSettings, optimizationRenderSettingsGeneral);

            // Panels are drawn with all per-element settings and the chosen labeler.
            sheetPanelsRender.Draw(sheet, optimizationRenderSettings, optimizationRenderSettingsGeneral, edgingRenderSettings, panelRenderSettings, groovingRenderSettings, holeRenderSettings, panelLabler);
            // Cut lines are drawn last.
            cutLinesRender.Draw(sheet, optimizationRenderSettingsGeneral);
        }

        private Func<IOptimizedPanel,string> DeterminePanelLabler(IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, Func<IOptimizedPanel, string> specialLabeler)
        {
            // Because ?? short-circuits, the determiner is not called at all when a special
            // labeler is given.
            return specialLabeler ?? (this.panelLabelTextDeterminer.DeteminePanelText(optimizationRenderSettingsGeneral));
        }
    }
}
