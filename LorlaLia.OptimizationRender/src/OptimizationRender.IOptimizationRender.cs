/*
 * Draws one optimized sheet: the sheet itself, then its panels with edging, grooves, holes and
 * labels, and then the cut lines. Draw builds fresh renderers and per-kind render settings on
 * every call from the general settings it receives, and the injected base renderer is shared by
 * all of them. The caller's dash patterns and an optional labeler pass through to the panel stage.
 */
using System;
using System.IO;
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Settings.Interfaces;


namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// Immutable pair of start and end render points; the setters are private, so only the
    /// constructor assigns them.
    /// </summary>
    public class RenderingPoints
    {
        public RenderingPoints(IRenderPoint start, IRenderPoint end)
        {
            this.Start = start;
            this.End = end;
        }

        public IRenderPoint Start { get; private set; }

        public IRenderPoint End { get; private set; }
    }

    /// <summary>
    /// Holds the collaborators injected once and reuses them on every Draw call; no drawing state
    /// carries over between calls.
    /// </summary>
    public partial class OptimizationRender:IOptimizationRender
    {
        private readonly IBaseRenderer baseRenderer;         
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly IOptimizationRenderSettings optimizationRenderSettings;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        private readonly SheetPanelsFactory sheetPanelsFactory;
        private readonly RenderRectFactory renderRectFactory;
        private readonly PanelLabelTextDeterminer panelLabelTextDeterminer;

        public OptimizationRender(IBaseRenderer renderer, 
                                  IConvertMeasurementToText convertMeasurementToText, SheetPanelsFactory sheetPanelsFactory, 
                                  RenderRectFactory renderRectFactory, PanelLabelTextDeterminer panelLabelTextDeterminer, 
                                  ILorlaLiaEnvironment lorlaLiaEnvironment, IOptimizationRenderSettings optimizationRenderSettings)
        {
            this.baseRenderer = renderer;            
            this.convertMeasurementToText = convertMeasurementToText;
            this.sheetPanelsFactory = sheetPanelsFactory;
            this.renderRectFactory = renderRectFactory;
            this.panelLabelTextDeterminer = panelLabelTextDeterminer;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.optimizationRenderSettings = optimizationRenderSettings;
        }       
        
        #region IOptimizationRender Members

        /// <summary>
        /// Passing specialLabeler replaces the label text that the determiner would otherwise
        /// produce for each panel.
        /// </summary>
        public void Draw(IUniqueOptimizedSheet sheet, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, IEdgingDashPatterns edgingDashPatterns, Func<IOptimizedPanel, string> specialLabeler = null)
        {
            // The determiner returns a function from the general settings, so panel label text can
            // follow settings that change from call to call.
            var panelLabeler = specialLabeler ?? this.panelLabelTextDeterminer.DeteminePanelText(optimizationRenderSettingsGeneral);

            var sheetRender = new SheetRender(this.convertMeasurementToText, this.optimizationRenderSettings, this.baseRenderer, 
                                              optimizationRenderSettingsGeneral, this.renderRectFactory);
            var sheetPanelRender = this.sheetPanelsFactory.Create(this.baseRenderer);
            var cutLinesRender = new CutLinesRender(this.baseRenderer, this.lorlaLiaEnvironment);
            
            // The edging offset depends on LineThicknessEdging; the edging drawer later halves it
            // to get the tick length.
            var edgingOffsetCalculator = new EdgingOffsetCalculator(this.baseRenderer);
            var edgingOffset = edgingOffsetCalculator.CalculateEdgingOffset(optimizationRenderSettingsGeneral.LineThicknessEdging);

            // Bundles the edging line, offset, dash patterns and thickness so the panel stage can
            // hand them to an edging drawer.
            var edgingRenderSettings = new EdgingRenderSettings(optimizationRenderSettingsGeneral.EdgingRenderLine, edgingOffset, edgingDashPatterns, optimizationRenderSettingsGeneral.LineThicknessEdging);            
            var groovingRenderSettings = new GroovingRenderSettings(optimizationRenderSettingsGeneral.GroovingRenderLine);
            var holeRenderSettings = new HoleRenderSettings(optimizationRenderSettingsGeneral.HoleRenderLine);            
            var panelRenderSettings = new PanelRenderSettings(optimizationRenderSettingsGeneral.PieceRenderLine, optimizationRenderSettingsGeneral.PieceFillColor, optimizationRenderSettingsGeneral.FontSizeLabelPiece);
            var sheetRenderSettings = new SheetRenderSettings(optimizationRenderSettingsGeneral.SheetRenderLine, optimizationRenderSettingsGeneral.SheetFillColor);

            // The three stages run in a fixed order on the same base renderer: sheet, then panels,
            // then cut lines, each drawn after the one before.
            sheetRender.Draw(sheet, sheetRenderSettings, optimizationRenderSettingsGeneral);
            sheetPanelRender.Draw(sheet, this.optimizationRenderSettings, optimizationRenderSettingsGeneral, edgingRenderSettings, panelRenderSettings, groovingRenderSettings, holeRenderSettings, panelLabeler);
            cutLinesRender.Draw(sheet, optimizationRenderSettingsGeneral);
        }
        #endregion
    }
}
