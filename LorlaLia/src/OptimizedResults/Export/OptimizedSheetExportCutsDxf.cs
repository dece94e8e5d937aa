/*
 * Renders an optimized sheet's cuts into a new DXF document, saves it, and then patches the saved
 * text file. Export creates a document and uses the settings returned by the render-settings
 * factory's Copy. It wraps the document in a cut renderer sized by the sheet's height and lets the
 * render factory draw the sheet with screen settings and the job's edging dash patterns. After a
 * successful save it reads the file back, inserts four lines and rewrites it. The two branches
 * differ only in the third inserted value, chosen by the measurement type in the localization
 * settings.
 */
using System.Linq;
using System.IO;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.BaseRenderers.Dxf;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Dxf;
using LorlaLia.OptimizationRender.Interfaces;


namespace LorlaLia.OptimizedResults.Export
{
    public class OptimizedSheetExportCutsDxf : IOptimizedSheetExportDxf
    {
        /// <summary>
        /// Supplies the job's edging dash patterns that are passed to the renderer on every export.
        /// </summary>
        private readonly TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegendViewModel;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;
        private readonly OptimizationRenderFactory _optimizationRenderFactory;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly OptimizationRenderSettingsFactory _optimizationRenderSettingsFactory;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ILorlaLiaDxfDocument _lorlaLiaDxfDocument;
        private readonly LorlaLia.OptimizationRender.Interfaces.INormalizePointForRendering _normalizePoint;
        
        public OptimizedSheetExportCutsDxf(
			TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel,
            IConvertMeasurementToText convertMeasurementToText, 
			IConvertTextToMeasurement convertTextToMeasurement,
            OptimizationRenderFactory optimizationRenderFactory, 
			OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            OptimizationRenderSettingsFactory optimizationRenderSettingsFactory, 
			ISettingsLocalization settingsLocalization,
            ILorlaLiaDxfDocument lorlaLiaDxfDocument,
            INormalizePointForRendering normalizePointForRendering)
        {
            _tabOptimizedResultsEdgingLegendViewModel = tabOptimizedResultsEdgingLegendViewModel;
            _convertMeasurementToText = convertMeasurementToText;
            _convertTextToMeasurement = convertTextToMeasurement;
            _optimizationRenderFactory = optimizationRenderFactory;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _optimizationRenderSettingsFactory = optimizationRenderSettingsFactory;
            _settingsLocalization = settingsLocalization;
            _lorlaLiaDxfDocument = lorlaLiaDxfDocument;
            _normalizePoint = normalizePointForRendering;
        }

        public bool Export(IUniqueOptimizedSheet optimizedSheetResults, string fileName)
        {        
            var dxfDocument = this._lorlaLiaDxfDocument.Create(System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue);
            var optimizationRenderSettings = _optimizationRenderSettingsFactory.Copy();

            // The sheet's Position must not be null, since its Height is read here and given to
            // the base renderer along with the point normalizer.
            var baseRenderer = new DxfCutBaseRenderer(dxfDocument, _convertMeasurementToText, _convertTextToMeasurement, optimizationRenderSettings, this._normalizePoint, optimizedSheetResults.Position.Height);
            var renderer = _optimizationRenderFactory.Create(baseRenderer, _convertMeasurementToText);

            var optimizationRenderSettingsGeneral = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();

            renderer.Draw(optimizedSheetResults, optimizationRenderSettingsGeneral, _tabOptimizedResultsEdgingLegendViewModel.EdgingDashPatternsForJob, null);

            var saveResult = dxfDocument.Save(fileName);
            // When Save reports failure the file is neither read nor patched and the caller gets
            // false. Exceptions from Save or from the file calls below are not caught here and
            // propagate.
            if (!saveResult)
            {
                return false;
            }

			// InchesDecimal, Millimeters and Centimeters take the first branch. Any other measurement type
			// takes the second, which differs only in the value inserted at index 9.
			if (_settingsLocalization.MeasurementType == Measurements.Interfaces.MeasurementTypes.InchesDecimal ||
			    _settingsLocalization.MeasurementType == MeasurementTypes.Millimeters ||
			    _settingsLocalization.MeasurementType == MeasurementTypes.Centimeters)
			{
			    var readAllLines = File.ReadAllLines(fileName);
			    var list = readAllLines.ToList();
			    list.Insert(7, "999");
			    list.Insert(8, "1016.0");
			    list.Insert(9, "1016.0");
			    list.Insert(10, "508.0");
			    File.WriteAllLines(fileName, list);
			}
			else
			{
			    var readAllLines = File.ReadAllLines(fileName);
			    var list = readAllLines.ToList();
			    list.Insert(7, "999");
			    list.Insert(8, "1016.0");
			    list.Insert(9, "32767.0");
			    list.Insert(10, "508.0");
			    File.WriteAllLines(fileName, list);
			}

			// True means the document saved and the file was rewritten with the extra lines.
			return true;
        }
    }
}
