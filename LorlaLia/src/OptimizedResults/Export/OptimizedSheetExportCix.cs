/*
 * Renders one optimized sheet into a Cix document and saves it to the given path, following the
 * same steps as the Ardis export. The document is built from the sheet materials, the sheet, the
 * optimizer settings and the environment. A base renderer wraps that document, and the shared
 * render factory draws the sheet through it with the job's edging dash patterns. Save runs last
 * and its result is returned as is. The settings factory is updated with the sheet size before the
 * screen settings are made from it.
 */
namespace LorlaLia.OptimizedResults.Export
{
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Infrastructure.OptimizationRenderSettings;
    using LorlaLia.Interfaces.OptimizedResults.Export;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.OptimizationRender;
    using LorlaLia.OptimizationRender.BaseRenderers.Cix;
    using LorlaLia.OptimizationRender.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class OptimizedSheetExportCix : IOptimizedSheetExportCix
    {
        #region Fields

        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegend;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly INormalizePointForRendering _normalizePointForRendering;
        private readonly OptimizationRenderFactory _optimizationRenderFactory;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly OptimizationRenderSettingsFactory _optimizationRenderSettingsFactory;

        #endregion

        #region Constructors

        public OptimizedSheetExportCix(
            TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel,
            IConvertMeasurementToText convertMeasurementToText,
            OptimizationRenderFactory optimizationRenderFactory,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            OptimizationRenderSettingsFactory optimizationRenderSettingsFactory,
            IMaterials<ISheetMaterial> sheetMaterials,
            ISettingsOptimizer settingsOptimizer,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            INormalizePointForRendering normalizePointForRendering)
        {
            _tabOptimizedResultsEdgingLegend = tabOptimizedResultsEdgingLegendViewModel;
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderFactory = optimizationRenderFactory;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _optimizationRenderSettingsFactory = optimizationRenderSettingsFactory;
            _sheetMaterials = sheetMaterials;
            _settingsOptimizer = settingsOptimizer;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _normalizePointForRendering = normalizePointForRendering;
        }

        #endregion

        public bool Export(IUniqueOptimizedSheet optimizedSheetResults, string fileName)
        {
            // Unlike the Ardis document, the Cix document also receives the optimizer settings, so
            // what it writes can depend on them as well as on the sheet and the materials.
            var cixDocument = new CixDocument(
                _sheetMaterials,
                optimizedSheetResults,
                _settingsOptimizer,
                _lorlaLiaEnvironment);

            // The base renderer directs every drawing call into cixDocument; the sheet width from
            // Position is the only sheet value it gets, after the same fixed literals the Ardis
            // export uses.
            var baseRenderer = new CixBaseRenderer(
                cixDocument,
                0,
                0,
                1,
                optimizedSheetResults.Position.Width);

            // The factory pairs the base renderer with the measurement-to-text converter, so any
            // text drawn on the layout is formatted by that converter.
            var optimizationRenderer = _optimizationRenderFactory.Create(
                baseRenderer,
                _convertMeasurementToText);

            // This runs before CreateScreenSettings, feeding the injected factory this sheet's
            // height and width together with the upright (vertical) orientation; moving it after
            // the next line would make the settings come from whatever the factory held before.
            _optimizationRenderSettingsFactory.Update(
                1,
                optimizedSheetResults.Position.Height,
                optimizedSheetResults.Position.Width,
                RenderOrientation.Vertical,
                false);

            var settings = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();

            // Draw is what fills cixDocument; until it returns, the document holds only what its
            // constructor put there.
            optimizationRenderer.Draw(
                optimizedSheetResults,
                settings,
                _tabOptimizedResultsEdgingLegend.EdgingDashPatternsForJob);

            // Returns the document's Save result unchanged; any exception from building, drawing
            // or saving propagates, and the Cix prompt class catches it and reports it.
            return cixDocument.Save(fileName);
        }
    }
}
