/*
 * Asks the user where to save a sheet's layout as a PNG image and exports it to the chosen path.
 * ExportView opens the save dialog preset with the last PNG location and hands it a callback that
 * calls ExportSave. ExportSave records the path through the settings, runs the exporter and
 * confirms to the user only when the exporter returns true.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;


namespace LorlaLia.OptimizedResults.Export
{
    public class PromptOptimizedSheetExportPng : IPromptOptimizedSheetExportPng
    {
        private readonly ISavePngDialog _savePngDialog;
        private readonly ISettingsExportDiagram _exportDiagramSettings;
        private readonly INotificationDialog _notificationDialog;
        private readonly IOptimizedSheetExportPng _optimizedSheetExportPng;

        public PromptOptimizedSheetExportPng(ISavePngDialog savePngDialog, 
			ISettingsExportDiagram settingsExportDiagram, 
			IOptimizedSheetExportPng optimizedSheetExportPng,
			INotificationDialog notificationDialog)
        {
            _savePngDialog = savePngDialog;
            this._exportDiagramSettings = settingsExportDiagram;
            this._optimizedSheetExportPng = optimizedSheetExportPng;
			_notificationDialog = notificationDialog;
        }

        public void ExportView(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            this._savePngDialog.ShowSave(this._exportDiagramSettings.LastPngSavePath, this._exportDiagramSettings.LastPngSaveFileName,
                path => this.ExportSave(uniqueOptimizedSheet, path));
        }

        /// <summary>
        /// No exception is caught here, so anything thrown by the settings update or the exporter
        /// propagates to whoever invoked the dialog's callback.
        /// </summary>
        private void ExportSave(IUniqueOptimizedSheet uniqueOptimizedSheet, string path)
        {   
            this._exportDiagramSettings.UpdateLastSavedPngPath(path);
			
			var result = _optimizedSheetExportPng.Export(uniqueOptimizedSheet, path);

			if (result)
			{

			    _notificationDialog.ShowInformation(Resources.ExportComplete);
			}
		}
    }
}
