/*
 * Imports sheet materials from a CSV file. ImportCsv remembers the file's location, opens it as a
 * CsvSheetMaterialsSource and compares its header row with the known columns. If any header is
 * unrecognised, a column-selector dialog lets the user map it, and cancelling ends the import. The
 * source is then merged into the sheet catalogue through a notifier from the importer factory, and
 * the catalogue is saved through the repository.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorlaLia.Csv.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Csv;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Dialog.Interfaces;

namespace LorlaLia.Materials
{
    public class ImportSheetMaterialsFromCsv
    {
        private readonly IColumnsRepository _materialColumns;
        private readonly IUnrecognisedCSVColumnSelectorDialogFactory unrecognisedCsvColumnSelectorDialogFactory;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly MaterialsImporterFactory<ISheetMaterial> sheetMaterialsImporterFactory;
        private readonly CsvSheetMaterialSourceFactory csvSheetSourceFactory;
        private readonly ISettingsLastRememberedPath SettingsLastRememberedPath;
        private readonly IExceptionHandler exceptionHandler;
        private readonly ILorlaLiaAnalytics analytics;
        private readonly INotificationDialog notificationDialog;

        public ImportSheetMaterialsFromCsv(IColumnsRepository materialColumns,
            IMaterials<ISheetMaterial> sheetMaterials, ISheetMaterialRepository sheetMaterialRepository,
            MaterialsImporterFactory<ISheetMaterial> sheetMaterialsImporterFactory,
            IUnrecognisedCSVColumnSelectorDialogFactory unrecognisedCsvColumnSelectorDialogFactory,
            CsvSheetMaterialSourceFactory csvSheetSourceFactory, ISettingsLastRememberedPath settingsLastRememberedPath, IExceptionHandler exceptionHandler, ILorlaLiaAnalytics analytics, INotificationDialog notificationDialog)
        {
            this.exceptionHandler = exceptionHandler;
            this.analytics = analytics;
            this.notificationDialog = notificationDialog;
            this.csvSheetSourceFactory = csvSheetSourceFactory;
            SettingsLastRememberedPath = settingsLastRememberedPath;
            _materialColumns = materialColumns;
            this.unrecognisedCsvColumnSelectorDialogFactory = unrecognisedCsvColumnSelectorDialogFactory;
            _sheetMaterials = sheetMaterials;
            _sheetMaterialRepository = sheetMaterialRepository;
            this.sheetMaterialsImporterFactory = sheetMaterialsImporterFactory;
        }

        public void ImportCsv(string fileName)
        {
            // Tracked on every call, before any check, so cancelled and failed imports are counted
            // too.
            analytics.TrackEvent("Materials Imported", null);
            
            // These are the same settings the sheet export writes, so import and export share one
            // remembered location.
            SettingsLastRememberedPath.LastSheetImportExportFileName = Path.GetFileName(fileName);
            SettingsLastRememberedPath.LastSheetImportExportPath = Path.GetDirectoryName(fileName);

            try
            {
                // Created fresh on each call; ResolveUnmappedColumns fills it with pairs of file
                // column name and replacement column.
                var columnMappings = new Dictionary<string, string>();
                var materialImporter = sheetMaterialsImporterFactory.Create();
                var materialsSource = csvSheetSourceFactory.Create(fileName);
                // The header cells are listed once and reused for both checks and for
                // UpdateColumnIndexes.
                var unMappedNames = materialsSource.GetHeaderRowCells().ToList();

                var missingColumns = materialsSource.DetermineMissingColumns(unMappedNames).ToList();
                var unrecognisedColumns = materialsSource.DetermineUnrecognizedColumns(unMappedNames).ToList();

                // Missing columns alone do not open the dialog; they are only shown alongside
                // unrecognised ones.
                if (unrecognisedColumns.Any())
                {
                    if (!ResolveUnmappedColumns(missingColumns, unrecognisedColumns, columnMappings, materialsSource, unMappedNames))
                        return;
                }

                // The notifier catches its own errors, so a rejected import, such as one with
                // duplicate names, is reported there and does not reach the catch below. The save
                // then still runs.
                materialImporter.Import(materialsSource);
                _sheetMaterialRepository.SaveMaterials(_sheetMaterials);
            }
            catch (System.Exception ex)
            {
                // Any exception from opening the file, reading headers or mapping columns ends
                // here. The user sees the FileSelectedNotValidFormat message, and the log gets a
                // fixed message with the original exception inside it.
                notificationDialog.ShowError(Resources.FileSelectedNotValidFormat);
                exceptionHandler.HandleWithLogging(new System.Exception("Could not import Sheet Materials from Csv", ex));
            }
        }

        private bool ResolveUnmappedColumns(IEnumerable<string> missingColumns, IEnumerable<string> unrecognisedColumns, Dictionary<string, string> columnMappings, CsvSheetMaterialsSource materialsSource, IEnumerable<string> unMappedNames)
        {
            var unrecognisedColumnsSelector = unrecognisedCsvColumnSelectorDialogFactory.Create(missingColumns,
                unrecognisedColumns, _materialColumns);

            // A false DialogResult means the user did not confirm the mapping, and ImportCsv then
            // returns without importing or saving.
            if (!unrecognisedColumnsSelector.DialogResult) return false;
            var unmappedData = unrecognisedColumnsSelector.ResolvedUnmappedData;

            foreach (var data in unmappedData.ColumnData)
            {
                // Dictionary.Add throws ArgumentException if two entries share a ColumnName, and
                // ImportCsv's catch turns that into the format error.
                columnMappings.Add(data.ColumnName, data.ReplacementColumn);
            }

            materialsSource.UpdateColumnIndexes(columnMappings, unmappedData.SaveColumns, unMappedNames);

            return true;
        }
    }
}
