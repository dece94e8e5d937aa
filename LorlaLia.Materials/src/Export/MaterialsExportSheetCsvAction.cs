using LorlaLia.Csv;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Export
{
    /// <summary>
    /// Exports the sheet materials to a CSV file: the user confirms the export delimiter settings,
    /// then picks a file starting from the last remembered sheet location.
    /// </summary>
    public class MaterialsExportSheetCsvAction : Interfaces.IMaterialsExportAction
    {
        private readonly ICsvSaveDialogFactory _csvSaveDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ExportSheetMaterialsAsCsv _exportSheetMaterialsAsCsv;
        private readonly CsvExportSettingsSelectorViewFactory _csvExportSettingsSelectorViewFactory;

        public MaterialsExportSheetCsvAction(ICsvSaveDialogFactory csvSaveDialogFactory,
            ISettingsLastRememberedPath settingsLastRememberedPath, ExportSheetMaterialsAsCsv exportSheetMaterialsAsCsv,
            CsvExportSettingsSelectorViewFactory csvExportSettingsSelectorViewFactory)
        {
            _csvSaveDialogFactory = csvSaveDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _exportSheetMaterialsAsCsv = exportSheetMaterialsAsCsv;
            _csvExportSettingsSelectorViewFactory = csvExportSettingsSelectorViewFactory;
        }

        public string Name { get { return Resources.ExportSheetToCSV; } }

        public void Execute()
        {
            if (!_csvExportSettingsSelectorViewFactory.ShowDialog().DialogResult) return;

            _csvSaveDialogFactory.SaveCsv(_settingsLastRememberedPath.LastSheetImportExportPath, _settingsLastRememberedPath.LastSheetImportExportFileName, _exportSheetMaterialsAsCsv.ExportCsv);
        }
    }
}
