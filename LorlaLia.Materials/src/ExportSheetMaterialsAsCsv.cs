/*
 * Writes the whole sheet-material catalogue to a CSV file. ExportCsv records the chosen folder and
 * file name as the last sheet import/export location. It then builds a fresh
 * CsvSheetMaterialsWriter from the measurement converter, localization, file writer and CSV
 * settings, and hands it the file name and catalogue.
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
    public class ExportSheetMaterialsAsCsv
    {
        private readonly IMaterials<ISheetMaterial> SheetMaterials;
        private readonly ITextFileWriter TextFileWriter;
        private readonly ISettingsLastRememberedPath SettingsLastRememberedPath;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        private readonly ISettingsCsv settingsCsv;
        private readonly ISettingsLocalization settingsLocalization;
        private readonly IExceptionHandler exceptionHandler;

        public ExportSheetMaterialsAsCsv(IMaterials<ISheetMaterial> sheetMaterials,
            ITextFileWriter textFileWriter, ISettingsLastRememberedPath settingsLastRememberedPath,
            ISettingsCsv settingsCsv, IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization, IExceptionHandler exceptionHandler)
        {
            this.convertMeasurementToText = convertMeasurementToText;
            this.settingsCsv = settingsCsv;
            SheetMaterials = sheetMaterials;
            TextFileWriter = textFileWriter;
            SettingsLastRememberedPath = settingsLastRememberedPath;
            this.settingsLocalization = settingsLocalization;
            this.exceptionHandler = exceptionHandler;
        }

        public void ExportCsv(string fileName)
        {
            // Stored before the write is attempted, so the location is remembered even when
            // writing fails. The sheet import writes these same two settings.
            SettingsLastRememberedPath.LastSheetImportExportPath = Path.GetDirectoryName(fileName);
            SettingsLastRememberedPath.LastSheetImportExportFileName = Path.GetFileName(fileName);
            
            try
            {
                var writer = new CsvSheetMaterialsWriter(convertMeasurementToText, settingsLocalization,
                TextFileWriter, settingsCsv);
                writer.WriteMaterials(fileName, SheetMaterials);
            }
            catch (Exception e)
            {
                // Any failure goes to the exception handler with its own message and is not
                // rethrown, so callers cannot tell success from failure.
                exceptionHandler.HandleWithCustomMessage(e, e.Message);
            }
        }
    }
}
