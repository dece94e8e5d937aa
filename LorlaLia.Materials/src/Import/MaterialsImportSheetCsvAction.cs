using LorlaLia.Csv;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Import
{
    /// <summary>
    /// Imports sheet materials from a CSV file: the user confirms the delimiter settings, then
    /// picks a file starting from the last remembered sheet location.
    /// </summary>
    public class MaterialsImportSheetCsvAction : Interfaces.IMaterialsImportAction
    {
        private readonly ICsvOpenDialogFactory _csvOpenDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ImportSheetMaterialsFromCsv _importSheetMaterialsFromCsv;
        private readonly CsvImportDelimiterSettingsViewFactory _csvImportDelimiterSettingsViewFactory;

        public MaterialsImportSheetCsvAction(ICsvOpenDialogFactory csvOpenDialogFactory,
            ISettingsLastRememberedPath settingsLastRememberedPath, ImportSheetMaterialsFromCsv importSheetMaterialsFromCsv,
            CsvImportDelimiterSettingsViewFactory csvImportDelimiterSettingsViewFactory)
        {
            _csvOpenDialogFactory = csvOpenDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _importSheetMaterialsFromCsv = importSheetMaterialsFromCsv;
            _csvImportDelimiterSettingsViewFactory = csvImportDelimiterSettingsViewFactory;
        }

        public string Name { get { return Resources.ImportSheetFromCSV; } }

        public void Execute()
        {
            if (!_csvImportDelimiterSettingsViewFactory.ShowDialog().DialogResult) return;

            _csvOpenDialogFactory.OpenCsv(_settingsLastRememberedPath.LastSheetImportExportPath, _settingsLastRememberedPath.LastSheetImportExportFileName, _importSheetMaterialsFromCsv.ImportCsv);
        }
    }
}
