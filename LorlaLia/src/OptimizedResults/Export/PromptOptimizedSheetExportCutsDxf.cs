/*
 * Asks the user where to save a sheet's cut layout as DXF, remembers the chosen folder and file
 * name in the export settings, then runs the export. ExportView opens the save dialog preset with
 * the last DXF location and passes it a callback. The dialog calls ExportSave with the picked
 * path. ExportSave stores the location, hands the sheet to the DXF exporter and confirms success
 * to the user. Any exception goes to the exception handler with a localized message.
 */
using System.IO;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;


namespace LorlaLia.OptimizedResults.Export
{
    public class PromptOptimizedSheetExportCutsDxf : IPromptOptimizedSheetExportDxf
    {
        private readonly INotificationDialog _notificationDialog;
        private readonly ISaveDxfDialog _saveDxfDialog;
        private readonly IOptimizedSheetExportDxf _optimizedSheetExportDxf;
        private readonly ISettingsExportDiagram _exportDiagramSettings;
        private readonly IExceptionHandler _exceptionHandler;

        public PromptOptimizedSheetExportCutsDxf(INotificationDialog notificationDialog, ISaveDxfDialog saveDxfDialog, 
			IOptimizedSheetExportDxf optimizedSheetExportDxf, ISettingsExportDiagram settingsExportDiagram, 
			IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            _notificationDialog = notificationDialog;
            this._saveDxfDialog = saveDxfDialog;
            this._optimizedSheetExportDxf = optimizedSheetExportDxf;
            _exportDiagramSettings = settingsExportDiagram;
        }

        /// <summary>
        /// The location is stored before the export runs, so it is remembered even when the export
        /// returns false or throws. For example, a path of D:\Jobs\panel.dxf stores D:\Jobs as the
        /// folder and panel.dxf as the file name.
        /// </summary>
        private void ExportSave(IUniqueOptimizedSheet uniqueOptimizedSheet, string path)
        {
            this._exportDiagramSettings.LastDxfSavePath = Path.GetDirectoryName(path);
            this._exportDiagramSettings.LastDxfSaveFileName = Path.GetFileName(path);
            try
            {

                var result = _optimizedSheetExportDxf.Export(uniqueOptimizedSheet, path);

				// A false result shows nothing to the user; only true gets the completion notice.
				if (result)
				{
                
				    _notificationDialog.ShowInformation(Resources.ExportComplete);
				}
			}
            catch (System.Exception e)
            {
                // The shown message joins the localized DXF error prefix, the separator and the
                // exception's own message.
                this._exceptionHandler.HandleWithCustomMessage(e, Resources.ErrorExportingToDXF + Resources.Separator + e.Message);
            }
        }

        public void ExportView(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            this._saveDxfDialog.ShowSave(this._exportDiagramSettings.LastDxfSavePath,
                this._exportDiagramSettings.LastDxfSaveFileName, path => this.ExportSave(uniqueOptimizedSheet, path));
        }
    }
}
