/*
 * Imports edging materials from a CSV file and saves the edging collection. ImportCsv first
 * remembers the file's name and folder. It then builds a CSV source and compares the source's
 * header with the expected columns. Only when some headings are not recognised does it open a
 * mapping dialog, and cancelling that dialog ends the import without saving. The importer then
 * runs over the source and the repository saves the injected edging collection. Any exception
 * inside the try shows a format error and is logged.
 */
namespace LorlaLia.Materials
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Domain.Materials.Interfaces;

    using Infrastructure.Interfaces;

    using LorlaLia.Interfaces.Jobs;

    using Csv;

    using LorlaLia.Csv.Interfaces;

    using Dialog.Interfaces;

    using Handlers;

    using Languages.Properties;

    using Metrics.Interfaces;

    using Settings.Interfaces;

    public class ImportEdgingMaterialsFromCsv
    {
        private readonly IColumnsRepository materialColumns;
        private readonly IUnrecognisedCSVColumnSelectorDialogFactory unrecognisedCsvColumnSelectorDialogFactory;
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;
        private readonly IEdgingMaterialRepository edgingMaterialRepository;
        private readonly MaterialsImporterFactory<IEdgingMaterial> edgingMaterialsImporterFactory;
        private readonly INotificationDialog notificationDialog;
        private readonly CsvEdgingMaterialSourceFactory csvEdgingSourceFactory;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly IExceptionHandler exceptionHandler;
        private readonly ILorlaLiaAnalytics analytics;

        public ImportEdgingMaterialsFromCsv(IColumnsRepository materialColumns, IMaterials<IEdgingMaterial> edgingMaterials, IEdgingMaterialRepository edgingMaterialRepository, MaterialsImporterFactory<IEdgingMaterial> edgingMaterialsImporterFactory, IUnrecognisedCSVColumnSelectorDialogFactory unrecognisedCsvColumnSelectorDialogFactory, INotificationDialog notificationDialog, CsvEdgingMaterialSourceFactory csvEdgingSourceFactory, ISettingsLastRememberedPath settingsLastRememberedPath, IExceptionHandler exceptionHandler, ILorlaLiaAnalytics analytics)
        {
            this.exceptionHandler = exceptionHandler;
            this.analytics = analytics;
            this.notificationDialog = notificationDialog;
            this.csvEdgingSourceFactory = csvEdgingSourceFactory;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            this.materialColumns = materialColumns;
            this.unrecognisedCsvColumnSelectorDialogFactory = unrecognisedCsvColumnSelectorDialogFactory;
            this.edgingMaterials = edgingMaterials;
            this.edgingMaterialRepository = edgingMaterialRepository;
            this.edgingMaterialsImporterFactory = edgingMaterialsImporterFactory;
        }

        public void ImportCsv(string fileName)
        {
            // Tracked before any work, so cancelled and failed attempts are counted too.
            this.analytics.TrackEvent("Import Edging From CSV", null);

            // Set outside the try, so a file that fails to import still becomes the remembered
            // location; for C:\Data\edge.csv the name is edge.csv and the folder is C:\Data.
            this.settingsLastRememberedPath.LastEdgingImportExportFileName = System.IO.Path.GetFileName(fileName);
            this.settingsLastRememberedPath.LastEdgingImportExportPath = System.IO.Path.GetDirectoryName(fileName);

            try
            {
                // Maps a CSV heading to its chosen replacement column; only the dialog fills it,
                // so it stays empty when every heading is recognised.
                var columnMappings = new Dictionary<string, string>();

                var importer = this.edgingMaterialsImporterFactory.Create();

                var edgingMaterialCsvSource = this.csvEdgingSourceFactory.Create(fileName);

                // Materialised once because the same header feeds both column checks and the index
                // update.
                var header = edgingMaterialCsvSource.GetHeaderRowCells().ToList();

                var missing = edgingMaterialCsvSource.DetermineMissingColumns(header).ToList();
                var unrecognised = edgingMaterialCsvSource.DetermineUnrecognizedColumns(header).ToList();

                // Missing columns on their own never open the dialog; the import then runs with
                // the source as the factory built it.
                if (unrecognised.Any())
                {
                    if (!this.UnrecognisedCSVColumnDialog(missing, unrecognised, columnMappings, edgingMaterialCsvSource, header))
                    {
                        // Returning here skips Import and SaveMaterials, so nothing is persisted,
                        // although the remembered path has already changed.
                        return;
                    }
                }

                importer.Import(edgingMaterialCsvSource);

                // Reached only if Import did not throw.
                this.edgingMaterialRepository.SaveMaterials(this.edgingMaterials);
            }
            catch (Exception ex)
            {
                // The catch takes every exception, including one from the dialog step, and
                // reports each one as an invalid file format.
                this.notificationDialog.ShowError(Resources.FileSelectedNotValidFormat);

                // The caught exception is kept as the inner exception of the logged one, under
                // this fixed message.
                this.exceptionHandler.HandleWithLogging(new Exception("Error importing material file", ex));
            }
        }

        /// <summary>
        /// Returns false if the user does not confirm the dialog. Otherwise it copies each resolved
        /// heading-to-replacement pair into columnMappings and has the source recompute its column
        /// indexes from those mappings and the original header.
        /// </summary>
        private bool UnrecognisedCSVColumnDialog(IEnumerable<string> validColumns, IEnumerable<string> unmappedCsvColumns, Dictionary<string, string> columnMappings, CsvEdgingMaterialsSource edgingMaterialsSource, IEnumerable<string> header)
        {
            var viewModel = this.unrecognisedCsvColumnSelectorDialogFactory.Create(validColumns, unmappedCsvColumns, this.materialColumns);

            if (!viewModel.DialogResult)
            {
                // Leaves columnMappings and the source untouched.
                return false;
            }

            var unmapped = viewModel.ResolvedUnmappedData;

            foreach (var column in unmapped.ColumnData)
            {
                // Dictionary.Add throws ArgumentException if two entries share a ColumnName, which
                // ImportCsv's catch reports as a format error.
                columnMappings.Add(column.ColumnName, column.ReplacementColumn);
            }

            // SaveColumns is passed through unchanged from the dialog's resolved data.
            edgingMaterialsSource.UpdateColumnIndexes(columnMappings, unmapped.SaveColumns, header);

            return true;
        }
    }
}
