/*
 * Asks the user where to save a sheet's panels as DXF and exports them there, the way the cut
 * lines DXF prompt does: the save dialog starts at the last DXF location, which the chosen path
 * then replaces, and the user is told when the export is complete or why it failed.
 */
using System.IO;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.OptimizedResults.Export
{
    public class PromptOptimizedSheetExportPanelsDxf : IPromptOptimizedSheetExportPanelsDxf
    {
        private readonly INotificationDialog _notificationDialog;
        private readonly ISaveDxfDialog _saveDxfDialog;
        private readonly IOptimizedSheetExportPanelsDxf _optimizedSheetExportPanelsDxf;
        private readonly ISettingsExportDiagram _exportDiagramSettings;
        private readonly IExceptionHandler _exceptionHandler;

        public PromptOptimizedSheetExportPanelsDxf(INotificationDialog notificationDialog, ISaveDxfDialog saveDxfDialog,
            IOptimizedSheetExportPanelsDxf optimizedSheetExportPanelsDxf, ISettingsExportDiagram settingsExportDiagram,
            IExceptionHandler exceptionHandler)
        {
            _notificationDialog = notificationDialog;
            _saveDxfDialog = saveDxfDialog;
            _optimizedSheetExportPanelsDxf = optimizedSheetExportPanelsDxf;
            _exportDiagramSettings = settingsExportDiagram;
            _exceptionHandler = exceptionHandler;
        }

        public void ExportView(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            _saveDxfDialog.ShowSave(_exportDiagramSettings.LastDxfSavePath, _exportDiagramSettings.LastDxfSaveFileName,
                path => ExportSave(uniqueOptimizedSheet, path));
        }

        private void ExportSave(IUniqueOptimizedSheet uniqueOptimizedSheet, string path)
        {
            _exportDiagramSettings.LastDxfSavePath = Path.GetDirectoryName(path);
            _exportDiagramSettings.LastDxfSaveFileName = Path.GetFileName(path);
            try
            {
                if (_optimizedSheetExportPanelsDxf.Export(uniqueOptimizedSheet, path))
                {
                    _notificationDialog.ShowInformation(Resources.ExportComplete);
                }
            }
            catch (System.Exception e)
            {
                _exceptionHandler.HandleWithCustomMessage(e, Resources.ErrorExportingToDXF + Resources.Separator + e.Message);
            }
        }
    }
}
