using LorlaLia.Csv;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Export
{
    /// <summary>
    /// Exports the hardware materials to a CSV file: the user confirms the export delimiter settings,
    /// then picks a file starting from the last remembered hardware location.
    /// </summary>
    public class MaterialsExportHardwareCsvAction : Interfaces.IMaterialsExportAction
    {
        private readonly ICsvSaveDialogFactory _csvSaveDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ExportHardwareMaterialsAsCsv _exportHardwareMaterialsAsCsv;
        private readonly CsvExportSettingsSelectorViewFactory _csvExportSettingsSelectorViewFactory;

        public MaterialsExportHardwareCsvAction(ICsvSaveDialogFactory csvSaveDialogFactory,
            ISettingsLastRememberedPath settingsLastRememberedPath, ExportHardwareMaterialsAsCsv exportHardwareMaterialsAsCsv,
            CsvExportSettingsSelectorViewFactory csvExportSettingsSelectorViewFactory)
        {
            _csvSaveDialogFactory = csvSaveDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _exportHardwareMaterialsAsCsv = exportHardwareMaterialsAsCsv;
            _csvExportSettingsSelectorViewFactory = csvExportSettingsSelectorViewFactory;
        }

        public string Name { get { return Resources.ExportHardwareToCSV; } }

        public void Execute()
        {
            if (!_csvExportSettingsSelectorViewFactory.ShowDialog().DialogResult) return;

            _csvSaveDialogFactory.SaveCsv(_settingsLastRememberedPath.LastHardwareImportExportPath, _settingsLastRememberedPath.LastHardwareImportExportFileName, _exportHardwareMaterialsAsCsv.ExportCsv);
        }
    }
}
