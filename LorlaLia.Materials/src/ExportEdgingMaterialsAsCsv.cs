/*
 * Writes the whole edging catalogue to a CSV file in the same way as the sheet export. ExportCsv
 * saves the chosen file name and folder as the last edging import/export location. It then builds
 * a fresh CsvEdgingMaterialsWriter and hands it the file name and catalogue.
 */
using System;
using System.IO;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Csv;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    public class ExportEdgingMaterialsAsCsv
    {
        private readonly IMaterials<IEdgingMaterial> EdgingMaterials;
        private readonly ITextFileWriter TextFileWriter;
        private readonly ISettingsLastRememberedPath SettingsLastRememberedPath;
        private readonly ISettingsCsv settingsCsv;
        private readonly ISettingsLocalization settingsLocalization;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        private readonly IExceptionHandler exceptionHandler;

        public ExportEdgingMaterialsAsCsv(IMaterials<IEdgingMaterial> edgingMaterials,
            ITextFileWriter textFileWriter, ISettingsLastRememberedPath settingsLastRememberedPath,
            ISettingsCsv settingsCsv, IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization, IExceptionHandler exceptionHandler)
        {
            this.settingsLocalization = settingsLocalization;
            this.exceptionHandler = exceptionHandler;
            this.convertMeasurementToText = convertMeasurementToText;
            this.settingsCsv = settingsCsv;
            this.EdgingMaterials = edgingMaterials;
            this.TextFileWriter = textFileWriter;
            this.SettingsLastRememberedPath = settingsLastRememberedPath;
        }

        public void ExportCsv(string fileName)
        {
            // Saved before writing starts, so a failed export still updates the remembered edging
            // location, which is kept apart from the sheet one.
            SettingsLastRememberedPath.LastEdgingImportExportFileName = Path.GetFileName(fileName);
            SettingsLastRememberedPath.LastEdgingImportExportPath = Path.GetDirectoryName(fileName);

            try
            {
                // This writer takes its arguments in a different order from the sheet writer:
                // converter, file writer, CSV settings, then localization.
                var writer = new CsvEdgingMaterialsWriter(convertMeasurementToText, TextFileWriter,
                                                          settingsCsv, settingsLocalization);
                writer.WriteMaterials(fileName, EdgingMaterials);
            }
            catch (Exception e)
            {
                // Errors go to the exception handler with their own message and are swallowed, so
                // ExportCsv returns normally either way.
                exceptionHandler.HandleWithCustomMessage(e, e.Message);
            }
        }
    }
}
