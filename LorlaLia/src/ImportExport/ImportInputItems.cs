/*
 * Runs a complete CSV piece import for one file. It records an analytics event, then copies the
 * file to the temp folder and parses that copy with the current CSV settings. After deleting the
 * copy, it checks the parsed job items for missing materials and inserts the parsed items into the
 * job. Finally it passes the original file name to the last-import settings updater. Any exception
 * inside the import is passed to the exception handler with its own message as the text.
 */
namespace LorlaLia.ImportExport
{
    using LorlaLia.Dialog.Interfaces;
    using LorlaLia.Handlers;
    using LorlaLia.Interfaces;
    using LorlaLia.Interfaces.Clipboard;
    using LorlaLia.Interfaces.ImportExport;
    using LorlaLia.Interfaces.Import;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Metrics.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Domain.Job.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using System;
    using System.Linq;

    public class ImportInputItems : IImportInputItems
    {
        private readonly INotificationDialog _notificationDialog;
        private readonly IInputItemsCsvImport _inputItemsCsvImport;
        private readonly IInputItemsMissingMaterials _inputItemsMissingMaterials;
        private readonly IDataSourceCsvFactory _dataSourceCsvFactory;
        private readonly LastPieceImportSettingsUpdater _lastPieceImportSettingsUpdater;
        private readonly IFileExtensions _fileExtensions;
        private readonly ISettingsCsv _settingsCsv;
        private readonly IJob _job;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly ILorlaLiaAnalytics _analytics;

        public ImportInputItems(INotificationDialog notificationDialog, IInputItemsCsvImport inputItemsCsvImport,
                                IInputItemsMissingMaterials inputItemsMissingMaterials, IDataSourceCsvFactory dataSourceCsvFactory,
                                LastPieceImportSettingsUpdater lastPieceImportSettingsUpdater, 
                                IFileExtensions fileExtensions, IJob job,
                                ISettingsCsv settingsCsv,
                                IExceptionHandler exceptionHandler, ILorlaLiaAnalytics analytics)
        {
            _job = job;
            _notificationDialog = notificationDialog;
            _inputItemsCsvImport = inputItemsCsvImport;
            _inputItemsMissingMaterials = inputItemsMissingMaterials;
            _dataSourceCsvFactory = dataSourceCsvFactory;
            _lastPieceImportSettingsUpdater = lastPieceImportSettingsUpdater;
            _fileExtensions = fileExtensions;
            _settingsCsv = settingsCsv;
            _exceptionHandler = exceptionHandler;
            _analytics = analytics;
        }

        public void Execute(string fileName)
        {
            _analytics.TrackEvent("ImportInputItems");

            try
            {
                var createFileResult = _fileExtensions.CreateTempCopy(fileName);
                // When the temp copy could not be made, none of the later steps run and no dialog
                // is shown.
                if (createFileResult.Successful)
                {
                    var dataSource = _dataSourceCsvFactory.Create(createFileResult.FilePath, _settingsCsv);
                    IInputItemData result;
                    try
                    {
                        result = _inputItemsCsvImport.Execute(dataSource);
                    }
                    finally
                    {
                        // Everything after this line works from the parsed result, so the temp copy
                        // is removed before the job is changed, also when parsing fails.
                        _fileExtensions.RemoveFile(createFileResult.FilePath);
                    }
                    _inputItemsMissingMaterials.CheckMissingMaterials(result.JobItems);
                    _job.Items.InsertItems(result.Items);
                    // The original path is passed here rather than the temp copy, which has a GUID
                    // prefix and has already been deleted.
                    _lastPieceImportSettingsUpdater.Update(fileName);

                    // The success dialog appears only when at least one item was parsed. A file
                    // with no items finishes without any message.
                    if (result.Items.Any())
                        _notificationDialog.ShowInformation(Resources.ImportCompletedSuccesfully,
                                                         Resources.ImportCSV);

                }
            }
            catch(Exception ex)
            {
                // The exception's own message is the text the handler is given.
                _exceptionHandler.HandleWithCustomMessage(ex, ex.Message);
            }
        }
    }
}
