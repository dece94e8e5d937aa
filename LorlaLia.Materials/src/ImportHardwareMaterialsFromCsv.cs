/*
 * Imports hardware materials from a CSV file and saves the hardware collection, following the same
 * steps as the edging import. ImportCsv records the last hardware location and reads the source's
 * header. It works out which expected columns are missing and which headings are unrecognised.
 * Only when some headings are unrecognised does it ask the user to map them, and a cancelled
 * dialog stops the import before anything is saved. After the importer runs, the repository saves
 * the injected hardware collection. Every exception in the try ends in a format error dialog and a
 * logged generic exception.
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

    public class ImportHardwareMaterialsFromCsv
    {
        private readonly IColumnsRepository materialColumns;
        private readonly IUnrecognisedCSVColumnSelectorDialogFactory unrecognisedCsvColumnSelectorDialogFactory;
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly IHardwareMaterialRepository hardwareMaterialRepository;
        private readonly MaterialsImporterFactory<IHardwareMaterial> hardwareMaterialsImporterFactory;
        private readonly CsvHardwareMaterialSourceFactory csvHardwareSourceFactory;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly IExceptionHandler exceptionHandler;
        private readonly ILorlaLiaAnalytics analytics;
        private readonly INotificationDialog notificationDialog;

        public ImportHardwareMaterialsFromCsv(IColumnsRepository materialColumns, IMaterials<IHardwareMaterial> hardwareMaterials, IHardwareMaterialRepository hardwareMaterialRepository, MaterialsImporterFactory<IHardwareMaterial> hardwareMaterialsImporterFactory, IUnrecognisedCSVColumnSelectorDialogFactory unrecognisedCsvColumnSelectorDialogFactory, CsvHardwareMaterialSourceFactory csvHardwareSourceFactory, ISettingsLastRememberedPath settingsLastRememberedPath, IExceptionHandler exceptionHandler, ILorlaLiaAnalytics analytics, INotificationDialog notificationDialog)
        {
            this.exceptionHandler = exceptionHandler;
            this.analytics = analytics;
            this.notificationDialog = notificationDialog;
            this.csvHardwareSourceFactory = csvHardwareSourceFactory;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            this.materialColumns = materialColumns;
            this.unrecognisedCsvColumnSelectorDialogFactory = unrecognisedCsvColumnSelectorDialogFactory;
            this.hardwareMaterials = hardwareMaterials;
            this.hardwareMaterialRepository = hardwareMaterialRepository;
            this.hardwareMaterialsImporterFactory = hardwareMaterialsImporterFactory;
        }

        public void ImportCsv(string fileName)
        {
            // Recorded before any work, so cancelled and failed imports are tracked as well.
            this.analytics.TrackEvent("Import Hardware From CSV", null);

            // These settings are the same ones ExportHardwareMaterialsAsCsv writes, and they are
            // updated even if the import later fails.
            this.settingsLastRememberedPath.LastHardwareImportExportFileName = System.IO.Path.GetFileName(fileName);
            this.settingsLastRememberedPath.LastHardwareImportExportPath = System.IO.Path.GetDirectoryName(fileName);

            try
            {
                // Filled only by the mapping dialog, so it stays empty when the header is fully
                // recognised.
                var columnMappings = new Dictionary<string, string>();

                var importer = this.hardwareMaterialsImporterFactory.Create();

                var hardwareMaterialCsvSource = this.csvHardwareSourceFactory.Create(fileName);

                // Turned into a list because the header is read by both column checks and again by
                // UpdateColumnIndexes.
                var header = hardwareMaterialCsvSource.GetHeaderRowCells().ToList();

                // The missing expected columns are offered in the dialog as the targets an
                // unrecognised heading can be mapped to.
                var missing = hardwareMaterialCsvSource.DetermineMissingColumns(header).ToList();
                var unrecognised = hardwareMaterialCsvSource.DetermineUnrecognizedColumns(header).ToList();

                // A header with missing but no unrecognised columns goes straight to the import.
                if (unrecognised.Any())
                {
                    if (!this.UnrecognisedCSVColumnDialog(missing, unrecognised, columnMappings, hardwareMaterialCsvSource, header))
                    {
                        // Cancelling exits inside the try, so neither Import nor SaveMaterials
                        // runs.
                        return;
                    }
                }

                importer.Import(hardwareMaterialCsvSource);

                // Saves only after Import completes without throwing.
                this.hardwareMaterialRepository.SaveMaterials(this.hardwareMaterials);
            }
            catch (Exception ex)
            {
                // The catch takes any exception, so a failure in the dialog step or in saving is
                // also shown as an invalid file format.
                this.notificationDialog.ShowError(Resources.FileSelectedNotValidFormat);

                // The caught exception is kept as the inner exception of the logged one, under
                // this fixed message.
                this.exceptionHandler.HandleWithLogging(new Exception("Error importing material file", ex));
            }
        }

        /// <summary>
        /// Returns false when the dialog is not confirmed. Otherwise it records each resolved
        /// heading and its replacement column in columnMappings and asks the source to rebuild its
        /// column indexes from them and the header.
        /// </summary>
        private bool UnrecognisedCSVColumnDialog(IEnumerable<string> validColumns, IEnumerable<string> unmappedCsvColumns, Dictionary<string, string> columnMappings, CsvHardwareMaterialsSource hardwareMaterialsSource, IEnumerable<string> header)
        {
            var viewModel = this.unrecognisedCsvColumnSelectorDialogFactory.Create(validColumns, unmappedCsvColumns, this.materialColumns);

            if (!viewModel.DialogResult)
            {
                // The mappings and the source stay as they were.
                return false;
            }

            var unmapped = viewModel.ResolvedUnmappedData;

            foreach (var column in unmapped.ColumnData)
            {
                // A repeated ColumnName makes Add throw ArgumentException, which ends up in
                // ImportCsv's catch.
                columnMappings.Add(column.ColumnName, column.ReplacementColumn);
            }

            hardwareMaterialsSource.UpdateColumnIndexes(columnMappings, unmapped.SaveColumns, header);

            return true;
        }
    }
}
