/*
 * Asks the user where to save the parts list as CSV and turns the answer into a command object.
 * AskQuestion opens the save dialog at the remembered folder and file name. It returns either a
 * save result, which records an analytics event and then exports to the chosen path, or a cancel
 * result with an empty Execute.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Interfaces.Export;
using LorlaLia.Interfaces.Import;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Export
{
    public class ExportInputItemsCsvDialog : IExportInputItemsCsvDialog
    {
        private readonly IExportInputItems _exportInputItems;
        private readonly ICsvSaveDialogFactory _csvSaveDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ILorlaLiaAnalytics _analytics;

        public ExportInputItemsCsvDialog(IExportInputItems exportInputItems, ICsvSaveDialogFactory csvSaveDialogFactory, ISettingsLastRememberedPath settingsLastRememberedPath, ILorlaLiaAnalytics analytics)
        {
            _exportInputItems = exportInputItems;
            _csvSaveDialogFactory = csvSaveDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _analytics = analytics;
        }

        public IExportCsvDialogResult AskQuestion()
        {
            // Seeded from the same remembered path and name that import uses, so both dialogs open
            // in one place.
            ISaveFileDialog dialog = _csvSaveDialogFactory.CreateDialog(_settingsLastRememberedPath.LastPieceImportExportPath, _settingsLastRememberedPath.LastPieceImportExportFileName);
            var result = dialog.ShowDialog();

            // Only OK leads to a save; every other outcome returns the do-nothing result.
            if (result == LorlaLiaDialogResult.OK)
            {
                return new ExportCsvDialogResultSave(dialog.FileName, _exportInputItems, _analytics);
            }
            
            return new ExportCsvDialogResultCancel();
        }
    }

    /// <summary>
    /// Lets the caller run Execute unconditionally after a cancelled dialog.
    /// </summary>
    public class ExportCsvDialogResultCancel : IExportCsvDialogResult
    {
        public void Execute()
        {
            
        }
    }

    public class ExportCsvDialogResultSave : IExportCsvDialogResult
    {
        private readonly string _fileName;
        private readonly IExportInputItems _exportInputItems;
        private readonly ILorlaLiaAnalytics _analytics;

        public ExportCsvDialogResultSave(string fileName, IExportInputItems exportInputItems, ILorlaLiaAnalytics analytics)
        {
            _fileName = fileName;
            _exportInputItems = exportInputItems;
            _analytics = analytics;
        }

        public void Execute()
        {
            // The event is recorded before exporting, so it is sent even if Export throws.
            _analytics.TrackEvent("Export Input Items", null);

            _exportInputItems.Export(_fileName);
        }
    }
}
