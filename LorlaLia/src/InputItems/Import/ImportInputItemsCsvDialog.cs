/*
 * Asks the user for a CSV file to import and turns the answer into a command object. AskQuestion
 * opens the dialog at the remembered import/export folder and file name. It returns either an open
 * result, which checks the file and hands it to the importer, or a cancel result that does
 * nothing. Callers run Execute on whichever comes back without branching.
 */
using System.IO;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Import;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Import
{
    public class ImportInputItemsCsvDialog : IImportInputItemsCsvDialog
    {
        private readonly ICsvOpenDialogFactory _csvOpenDialogFactory;
        private readonly IImportInputItems _importInputItems;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly INotificationDialog _notificationDialog;

        public ImportInputItemsCsvDialog(ICsvOpenDialogFactory csvOpenDialogFactory, IImportInputItems importInputItems, ISettingsLastRememberedPath settingsLastRememberedPath,
            INotificationDialog notificationDialog)
        {
            _notificationDialog = notificationDialog;
            _csvOpenDialogFactory = csvOpenDialogFactory;
            _importInputItems = importInputItems;
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public IImportCsvDialogResult AskQuestion()
        {
            var dialog = _csvOpenDialogFactory.CreateOpen(_settingsLastRememberedPath.LastPieceImportExportPath,
                _settingsLastRememberedPath.LastPieceImportExportFileName);

            var result = dialog.ShowDialog();

            // Any outcome other than OK is treated as cancel.
            if (result == LorlaLiaDialogResult.OK)
            {
                return new ImportCsvDialogResultOpen(dialog.FileName, _importInputItems, _notificationDialog);
            }

            return new ImportCsvDialogResultCancel();
        }
    }

    /// <summary>
    /// An empty Execute lets a cancelled dialog flow through the same call as a real choice.
    /// </summary>
    public class ImportCsvDialogResultCancel : IImportCsvDialogResult
    {
        public void Execute()
        {
        }
    }

    public class ImportCsvDialogResultOpen : IImportCsvDialogResult
    {
        private readonly string _fileName;
        private readonly IImportInputItems _importInputItems;
        private readonly INotificationDialog _notificationDialog;

        public ImportCsvDialogResultOpen(string fileName, IImportInputItems importInputItems, INotificationDialog notificationDialog )
        {
            _notificationDialog = notificationDialog;
            _fileName = fileName;
            _importInputItems = importInputItems;
        }

        public void Execute()
        {
            // The path is rechecked when Execute runs, since that can happen later than the
            // choice. A missing file shows FileNotFound and the path on a new line under the
            // ImportError title, and nothing is imported.
            if (!File.Exists(_fileName))
            {
                _notificationDialog.ShowError(Resources.FileNotFound + "\n" + _fileName, Resources.ImportError);
            }
            else
            {
                _importInputItems.Execute(_fileName);
            }
        }
    }
}
