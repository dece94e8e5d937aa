using LorlaLia.Csv;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Export
{
    /// <summary>
    /// Exports the edging materials to a CSV file: the user confirms the export delimiter settings,
    /// then picks a file starting from the last remembered edging location.
    /// </summary>
    public class MaterialsExportEdgingCsvAction : Interfaces.IMaterialsExportAction
    {
        private readonly ICsvSaveDialogFactory _csvSaveDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ExportEdgingMaterialsAsCsv _exportEdgingMaterialsAsCsv;
        private readonly CsvExportSettingsSelectorViewFactory _csvExportSettingsSelectorViewFactory;

        public MaterialsExportEdgingCsvAction(ICsvSaveDialogFactory csvSaveDialogFactory,
            ISettingsLastRememberedPath settingsLastRememberedPath, ExportEdgingMaterialsAsCsv exportEdgingMaterialsAsCsv,
            CsvExportSettingsSelectorViewFactory csvExportSettingsSelectorViewFactory)
        {
            _csvSaveDialogFactory = csvSaveDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _exportEdgingMaterialsAsCsv = exportEdgingMaterialsAsCsv;
            _csvExportSettingsSelectorViewFactory = csvExportSettingsSelectorViewFactory;
        }

        public string Name { get { return Resources.ExportEdgingToCSV; } }

        public void Execute()
        {
            if (!_csvExportSettingsSelectorViewFactory.ShowDialog().DialogResult) return;

            _csvSaveDialogFactory.SaveCsv(_settingsLastRememberedPath.LastEdgingImportExportPath, _settingsLastRememberedPath.LastEdgingImportExportFileName, _exportEdgingMaterialsAsCsv.ExportCsv);
        }
    }
}
