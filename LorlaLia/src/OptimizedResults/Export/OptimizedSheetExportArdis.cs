/*
 * Renders one optimized sheet into an Ardis document and saves it to the given path. Export builds
 * the document from the sheet materials, the sheet and the environment, and wraps it in a base
 * renderer. The shared render factory then draws the sheet through that renderer, using the job's
 * edging dash patterns, and the document is saved. Drawing has to finish before Save so that the
 * file holds the whole layout. The result of Save goes straight back to the caller, and no
 * exception is caught here.
 */
namespace LorlaLia.OptimizedResults.Export
{
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Infrastructure.OptimizationRenderSettings;
    using LorlaLia.Interfaces.OptimizedResults.Export;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.OptimizationRender;
    using LorlaLia.OptimizationRender.BaseRenderers.Ardis;
    using LorlaLia.OptimizationRender.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedSheetExportArdis : IOptimizedSheetExportArdis
    {
        #region Fields

        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegend;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly OptimizationRenderFactory _optimizationRenderFactory;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly OptimizationRenderSettingsFactory _optimizationRenderSettingsFactory;

        #endregion

        #region Constructors

        public OptimizedSheetExportArdis(
            TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel,
            IConvertMeasurementToText convertMeasurementToText,
            OptimizationRenderFactory optimizationRenderFactory,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            OptimizationRenderSettingsFactory optimizationRenderSettingsFactory,
            IMaterials<ISheetMaterial> sheetMaterials,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _tabOptimizedResultsEdgingLegend = tabOptimizedResultsEdgingLegendViewModel;
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderFactory = optimizationRenderFactory;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _optimizationRenderSettingsFactory = optimizationRenderSettingsFactory;
            _sheetMaterials = sheetMaterials;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        #endregion

        /// <summary>
        /// Returns Save's result unchanged and catches nothing, so a failure while drawing or
        /// saving reaches the caller as an exception; the prompt class's OnSave is where such
        /// errors are shown.
        /// </summary>
        public bool Export(IUniqueOptimizedSheet optimizedSheetResults, string fileName)
        {
            var ardisDocument = new ArdisDocument(
                _sheetMaterials,
                optimizedSheetResults,
                _lorlaLiaEnvironment);

            // The renderer writes into ardisDocument rather than onto a screen; the only value
            // taken from the sheet here is its width from Position, passed after the fixed
            // literals, and the Cix export passes the same arguments.
            var baseRenderer = new ArdisBaseRenderer(
                ardisDocument,
                0,
                0,
                1,
                optimizedSheetResults.Position.Width);

            var optimizationRenderer = _optimizationRenderFactory.Create(baseRenderer, _convertMeasurementToText);

            // Update is called on the injected settings factory with this sheet's height and width
            // before the screen settings are created on the next line, so this call has to stay
            // ahead of CreateScreenSettings.
            _optimizationRenderSettingsFactory.Update(
                1,
                optimizedSheetResults.Position.Height,
                optimizedSheetResults.Position.Width,
                RenderOrientation.Vertical,
                false);

            var settings = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();

            // Draw walks the sheet layout through the base renderer, which fills ardisDocument;
            // the dash patterns are the ones the edging legend view model holds for the job.
            optimizationRenderer.Draw(
                optimizedSheetResults,
                settings,
                _tabOptimizedResultsEdgingLegend.EdgingDashPatternsForJob);

            // Saving only after Draw returns means the file contains everything drawn; saving
            // earlier would write only what the document held at that moment.
            return ardisDocument.Save(fileName);
        }
    }
}
