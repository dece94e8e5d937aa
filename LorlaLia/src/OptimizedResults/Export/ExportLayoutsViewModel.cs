/*
 * Backs the layout export window: the user picks a format and whether to export the current layout
 * or all of them. The current layout goes through the format's prompt, which asks for a file; all
 * layouts go into a folder the user picks, through the format's exporter. The chosen mode, format
 * and folder are remembered in the export settings and offered again next time.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.OptimizedResults.Export
{
    public class ExportLayoutsViewModel : ViewModelBase
    {
        private readonly IEnumerable<IUniqueOptimizedSheet> _allUniqueOptimizedSheets;
        private readonly IUniqueOptimizedSheet _currentUniqueOptimizedSheet;
        private readonly ISelectDirectoryDialogWrapper _selectDirectoryDialogWrapper;
        private readonly ISettingsExportDiagram _settingsExportDiagram;
        private readonly INotificationDialog _notificationDialog;
        private readonly IExportAllUniqueLayoutsToDirectory _exportAllUniqueLayoutsToDirectory;

        public ExportLayoutsViewModel(IEnumerable<IUniqueOptimizedSheet> allUniqueOptimizedSheets,
            IUniqueOptimizedSheet currentUniqueOptimizedSheet,
            AvailableExportFormatsFactory availableExportFormatsFactory,
            ISelectDirectoryDialogWrapper selectDirectoryDialogWrapper,
            ISettingsExportDiagram settingsExportDiagram,
            INotificationDialog notificationDialog,
            IExportAllUniqueLayoutsToDirectory exportAllUniqueLayoutsToDirectory,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _allUniqueOptimizedSheets = allUniqueOptimizedSheets;
            _currentUniqueOptimizedSheet = currentUniqueOptimizedSheet;
            _selectDirectoryDialogWrapper = selectDirectoryDialogWrapper;
            _settingsExportDiagram = settingsExportDiagram;
            _notificationDialog = notificationDialog;
            _exportAllUniqueLayoutsToDirectory = exportAllUniqueLayoutsToDirectory;

            ExportFormats = availableExportFormatsFactory.GenerateFormats().ToList();
            SelectedExportFormat = ExportFormats.FirstOrDefault(f => f.Name == settingsExportDiagram.LastSavedExportAllFormat) ?? ExportFormats.First();
            ExportModes = new List<ExportLayoutModeViewModel>
            {
                new ExportLayoutModeViewModel(Resources.ExportCurrent, ExportCurrentLayout),
                new ExportLayoutModeViewModel(Resources.ExportAll, ExportAllLayouts)
            };
            SelectedExportMode = ExportModes.FirstOrDefault(m => m.Name == settingsExportDiagram.LastExportMode) ?? ExportModes.First();
            ExportCommand = new DelegateCommand<object>(p => Export(), p => true);
            CancelCommand = new DelegateCommand<object>(p => CloseWindow = true, p => true);
        }

        public List<ExportFormat> ExportFormats { get; private set; }

        public ExportFormat SelectedExportFormat { get; set; }

        public List<ExportLayoutModeViewModel> ExportModes { get; private set; }

        public ExportLayoutModeViewModel SelectedExportMode { get; set; }

        public DelegateCommand<object> ExportCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        private void Export()
        {
            _settingsExportDiagram.LastExportMode = SelectedExportMode.Name;
            _settingsExportDiagram.LastSavedExportAllFormat = SelectedExportFormat.Name;
            CloseWindow = true;
            SelectedExportMode.Execute();
        }

        private void ExportCurrentLayout()
        {
            SelectedExportFormat.PromptOptimizedSheetExport.ExportView(_currentUniqueOptimizedSheet);
        }

        private void ExportAllLayouts()
        {
            _selectDirectoryDialogWrapper.SelectDirectory(_settingsExportDiagram.LastExportAllSavePath, path =>
            {
                _settingsExportDiagram.LastExportAllSavePath = path;
                _exportAllUniqueLayoutsToDirectory.RunExport(SelectedExportFormat.OptimizedSheetExport, _allUniqueOptimizedSheets,
                    _notificationDialog, path, SelectedExportFormat.FileExtension);
            });
        }
    }
}
