/*
 * Asks the user where to save one sheet as an Ardis file and runs the export to that file.
 * ExportView opens the save dialog, seeded with the last folder and file name kept in the export
 * settings, and hands it a callback. OnSave runs with the chosen path: it writes that folder and
 * name back into the same settings, runs the export, then shows a completion notice or passes the
 * error to the exception handler.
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

    public class PromptOptimizedSheetExportArdis : IPromptOptimizedSheetExportArdis
    {
        #region Fields

        private readonly INotificationDialog _notificationDialog;
        private readonly ISaveArdisDialog _saveArdisDialog;
        private readonly IOptimizedSheetExportArdis _optimizedSheetExportArdis;
        private readonly ISettingsExportDiagram _settingsExportDiagram;
        private readonly IExceptionHandler _exceptionHandler;

        #endregion

        #region Constructors

        public PromptOptimizedSheetExportArdis(
            INotificationDialog notificationDialog,
            ISaveArdisDialog saveArdisDialog,
            IOptimizedSheetExportArdis optimizedSheetExportArdis,
            ISettingsExportDiagram settingsExportDiagram,
            IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            _notificationDialog = notificationDialog;
            _saveArdisDialog = saveArdisDialog;
            _optimizedSheetExportArdis = optimizedSheetExportArdis;
            _settingsExportDiagram = settingsExportDiagram;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Records the location before exporting, so a failed export still remembers it; for
        /// C:\Jobs\Sheet1 it stores C:\Jobs as the path and Sheet1 as the name, which ExportView
        /// offers next time.
        /// </summary>
        private void OnSave(
            IUniqueOptimizedSheet uniqueOptimizedSheet,
            string fileName)
        {
            _settingsExportDiagram.LastArdisSavePath = Path.GetDirectoryName(fileName);
            _settingsExportDiagram.LastArdisSaveFileName = Path.GetFileName(fileName);
            try
            {
                var exported = _optimizedSheetExportArdis.Export(uniqueOptimizedSheet, fileName);
                // A false result from Export shows nothing, so in that case the user gets neither
                // a completion notice nor an error.
                if (exported)
                {
                    _notificationDialog.ShowInformation(Resources.ExportComplete);
                }
            }
            catch (System.Exception e)
            {
                // Every exception is caught here, so none escapes back into the dialog; the
                // message puts a resource heading, a separator and the exception text on separate
                // lines.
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
            // OnSave runs only when the dialog invokes this callback; the lambda captures the
            // sheet so that the path chosen later is paired with it.
            _saveArdisDialog.ShowSave(
                _settingsExportDiagram.LastArdisSavePath,
                _settingsExportDiagram.LastArdisSaveFileName,
                fileName => OnSave(uniqueOptimizedSheet, fileName));
        }

        #endregion
    }
}
