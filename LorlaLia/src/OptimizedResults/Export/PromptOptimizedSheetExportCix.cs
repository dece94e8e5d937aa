/*
 * Asks the user where to save one sheet as a Cix file and runs the Cix export to that file.
 * ExportView shows the save dialog with the last Cix folder and name from the export settings and
 * passes it a callback. That callback, OnSave, stores the chosen folder and name back into the
 * settings before exporting. It then reports either completion or the caught error, so export
 * failures never leave this class as exceptions.
 */
namespace LorlaLia.OptimizedResults.Export
{
    using System.IO;
    using LorlaLia.Dialog.Interfaces;
    using LorlaLia.Handlers;
    using LorlaLia.Interfaces.OptimizedResults.Export;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class PromptOptimizedSheetExportCix : IPromptOptimizedSheetExportCix
    {
        #region Fields

        private readonly INotificationDialog _notificationDialog;
        private readonly ISaveCixDialog _saveCixDialog;
        private readonly IOptimizedSheetExportCix _optimizedSheetExportCix;
        private readonly ISettingsExportDiagram _settingsExportDiagram;
        private readonly IExceptionHandler _exceptionHandler;

        #endregion

        #region Constructors

        public PromptOptimizedSheetExportCix(
            INotificationDialog notificationDialog,
            ISaveCixDialog saveCixDialog,
            IOptimizedSheetExportCix optimizedSheetExportCix,
            ISettingsExportDiagram settingsExportDiagram,
            IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            _notificationDialog = notificationDialog;
            _saveCixDialog = saveCixDialog;
            _optimizedSheetExportCix = optimizedSheetExportCix;
            _settingsExportDiagram = settingsExportDiagram;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The settings are updated before the export is tried, so even a failed attempt changes
        /// what the dialog offers next; for D:\Out\Panel2 the path becomes D:\Out and the name
        /// Panel2.
        /// </summary>
        private void OnSave(
            IUniqueOptimizedSheet uniqueOptimizedSheet,
            string fileName)
        {
            _settingsExportDiagram.LastCixSavePath = Path.GetDirectoryName(fileName);
            _settingsExportDiagram.LastCixSaveFileName = Path.GetFileName(fileName);
            try
            {
                var exported = _optimizedSheetExportCix.Export(uniqueOptimizedSheet, fileName);
                // Only a true result brings up the completion notice; a false one passes silently.
                if (exported)
                {
                    _notificationDialog.ShowInformation(Resources.ExportComplete);
                }
            }
            catch (System.Exception e)
            {
                // Any exception from the export is caught and handed to the exception handler with
                // a three-line message: the resource heading, the separator and the exception's
                // own text.
                _exceptionHandler.HandleWithCustomMessage(
                    e,
                    Resources.ErrorExportingToDXF + "\n" +
                    Resources.Separator + "\n" +
                    e.Message);
            }
        }

        #endregion

        #region Interface Implementations

        public void ExportView(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            // The Cix path and name are kept apart from the Ardis ones in the same settings
            // object, so each format remembers its own location; OnSave runs only if the dialog
            // calls the callback.
            _saveCixDialog.ShowSave(
                _settingsExportDiagram.LastCixSavePath,
                _settingsExportDiagram.LastCixSaveFileName,
                fileName => OnSave(uniqueOptimizedSheet, fileName));
        }

        #endregion
    }
}
