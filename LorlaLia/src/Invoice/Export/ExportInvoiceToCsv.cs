/*
 * Exports summarized result items to a CSV file that the user picks in a save dialog. The dialog
 * opens at the last remembered import/export folder and file name. A confirmed choice is written
 * back to those settings before the file is written. The writing itself is done by a
 * CsvOptimizeResultsSummaryItemWriter built for each call from the injected text writer, CSV
 * settings and environment. Any exception it throws goes to the exception handler with the export
 * error text instead of propagating.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.Invoices.Export;
using LorlaLia.Languages.Properties;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace LorlaLia.Invoice.Export
{
    public class ExportInvoiceToCsv : IExportInvoiceToCsv
    {
        private readonly ITextFileWriter _textFileWriter;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ISettingsCsv _settingsCsv;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly ILorlaLiaAnalytics _analytics;

        public ExportInvoiceToCsv(ITextFileWriter textFileWriter, 
                                        ISettingsLastRememberedPath settingsLastRememberedPath, 
                                        ISettingsCsv settingsCsv, 
                                        ILorlaLiaEnvironment lorlaLiaEnvironment, 
                                        IExceptionHandler exceptionHandler, 
                                        ILorlaLiaAnalytics analytics)
        {
            _settingsCsv = settingsCsv;
            _textFileWriter = textFileWriter;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _exceptionHandler = exceptionHandler;
            _analytics = analytics;
        }

        public void ResourcesExportCsv(IEnumerable<IResultsSummaryItem> resourceResults)
        {
            // Tracked before the dialog opens, so cancelled exports are counted too.
            _analytics.TrackEvent("Exporting resource items to csv");
            SaveFileDialog exportResourcesDialog = new SaveFileDialog
            {
                Filter = Resources.CSVFile + "|*.csv|" + Resources.AllFiles + "|*.*",
                DefaultExt = "csv",
                InitialDirectory = _settingsLastRememberedPath.LastPieceImportExportPath,
                FileName = _settingsLastRememberedPath.LastPieceImportExportFileName,
                OverwritePrompt = true
            };

            // Cancel or close leaves the remembered path and name unchanged and writes nothing.
            if (exportResourcesDialog.ShowDialog() != DialogResult.OK)
                return;

            // Saved before writing, so a failed write still remembers the chosen location for the
            // next dialog.
            _settingsLastRememberedPath.LastPieceImportExportPath = Path.GetDirectoryName(exportResourcesDialog.FileName);
            _settingsLastRememberedPath.LastPieceImportExportFileName = Path.GetFileName(exportResourcesDialog.FileName);
            try
            {
                // A new writer is made for each export, and resourceResults is passed through as
                // is, so empty input reaches the writer unchanged.
                CsvOptimizeResultsSummaryItemWriter csvWriter = new CsvOptimizeResultsSummaryItemWriter(true, true, '"', ',', _textFileWriter, _settingsCsv, _lorlaLiaEnvironment);
                csvWriter.WriteResults(exportResourcesDialog.FileName, resourceResults);
            }
            catch (System.Exception exception)
            {
                _exceptionHandler.HandleWithCustomMessage(exception, Resources.ExportError);
            }     
        }
    }
}
