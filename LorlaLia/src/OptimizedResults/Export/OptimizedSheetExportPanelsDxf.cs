/*
 * Draws one optimized sheet as DXF panels, saves the file, and then tags the file with its drawing
 * units. A fresh DXF document is created for each export. It is drawn through a panel renderer
 * that uses copied render settings, both measurement converters and the sheet height. After a
 * successful save, the file is read back and the $INSUNITS header variable is inserted. The value
 * is inches for imperial measurement types and millimetres for every other type. The file is then
 * rewritten in place.
 */
namespace LorlaLia.OptimizedResults.Export
{
    using System;
    using System.IO;
    using System.Linq;
    using LorlaLia.Dxf;
    using LorlaLia.Infrastructure.OptimizationRenderSettings;
    using LorlaLia.Interfaces.OptimizedResults.Export;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.OptimizationRender;
    using LorlaLia.OptimizationRender.BaseRenderers.Dxf;
    using LorlaLia.OptimizationRender.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class OptimizedSheetExportPanelsDxf : IOptimizedSheetExportPanelsDxf
    {
        #region Fields

        private readonly TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegend;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;
        private readonly OptimizationRenderFactory _optimizationRenderFactory;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly OptimizationRenderSettingsFactory _optimizationRenderSettingsFactory;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ILorlaLiaDxfDocument _lorlaLiaDxfDocument;
        private readonly INormalizePointForRendering _normalizePointForRendering;

        #endregion

        #region Constructors

        public OptimizedSheetExportPanelsDxf(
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
            _tabOptimizedResultsEdgingLegend = tabOptimizedResultsEdgingLegendViewModel;
            _convertTextToMeasurement = convertTextToMeasurement;
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderFactory = optimizationRenderFactory;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _optimizationRenderSettingsFactory = optimizationRenderSettingsFactory;
            _settingsLocalization = settingsLocalization;
            _lorlaLiaDxfDocument = lorlaLiaDxfDocument;
            _normalizePointForRendering = normalizePointForRendering;
        }

        #endregion

        public bool Export(
            IUniqueOptimizedSheet optimizedSheetResults,
            string fileName)
        {
            // A new document is created on every call, so nothing drawn by an earlier export is
            // carried into this one.
            var document = _lorlaLiaDxfDocument.Create(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
            
            // Uses a copy of the render settings instead of calling Update on the factory as the
            // Ardis and Cix exports do, and hands that copy to the panel renderer.
            var optimizationSettings = _optimizationRenderSettingsFactory.Copy();

            // Unlike the other exports, this renderer gets the sheet height rather than the width,
            // along with the point normalizer and converters for both directions between
            // measurements and text.
            var dxfBaseRenderer = new DxfPanelBaseRenderer(
                document,
                _convertMeasurementToText,
                _convertTextToMeasurement,
                optimizationSettings,
                _normalizePointForRendering,
                optimizedSheetResults.Position.Height);

            var optimizationRenderer = _optimizationRenderFactory.Create(
                dxfBaseRenderer,
                _convertMeasurementToText);

            var settings = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();

            optimizationRenderer.Draw(
                optimizedSheetResults,
                settings,
                _tabOptimizedResultsEdgingLegend.EdgingDashPatternsForJob);
            
            // If the save fails, false is returned before the units are written, so the file is
            // never read back or rewritten in that case.
            var saved = document.Save(fileName);
            if (!saved)
            {
                return false;
            }

            // InchesDecimal, InchesBase32 and FeetBase32 all get inch units; every other measurement
            // type falls into the millimetre branch.
            if (_settingsLocalization.MeasurementType == MeasurementTypes.InchesDecimal
                || _settingsLocalization.MeasurementType == MeasurementTypes.InchesBase32
                || _settingsLocalization.MeasurementType == MeasurementTypes.FeetBase32)
            {
                // The whole file is read back, four lines are inserted, and the file is rewritten.
                // List.Insert at index 7 needs the saved file to have at least seven lines, or it
                // throws ArgumentOutOfRangeException to the caller. The inserted lines are the
                // header variable name, its group code 70, the value, and the group code 9 of the
                // header variable that follows.
                var lines = File.ReadAllLines(fileName).ToList();
                lines.Insert(7, "$INSUNITS");
                lines.Insert(8, " 70");
                // In the DXF standard an $INSUNITS value of 1 means inches.
                lines.Insert(9, "     1");
                lines.Insert(10, "  9");
                File.WriteAllLines(fileName, lines);
            }
            else
            {
                var lines = File.ReadAllLines(fileName).ToList();
                lines.Insert(7, "$INSUNITS");
                lines.Insert(8, " 70");
                // In the DXF standard an $INSUNITS value of 4 means millimetres.
                lines.Insert(9, "     4");
                lines.Insert(10, "  9");
                File.WriteAllLines(fileName, lines);
            }

            // True is reached only after the units have been inserted and the file rewritten; an
            // I/O exception during that step propagates instead.
            return true;
        }
    }
}
