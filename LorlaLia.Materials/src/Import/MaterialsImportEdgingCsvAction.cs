using LorlaLia.Csv;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Import
{
    /// <summary>
    /// Imports edging materials from a CSV file: the user confirms the delimiter settings, then
    /// picks a file starting from the last remembered edging location.
    /// </summary>
    public class MaterialsImportEdgingCsvAction : Interfaces.IMaterialsImportAction
    {
        private readonly ICsvOpenDialogFactory _csvOpenDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ImportEdgingMaterialsFromCsv _importEdgingMaterialsFromCsv;
        private readonly CsvImportDelimiterSettingsViewFactory _csvImportDelimiterSettingsViewFactory;

        public MaterialsImportEdgingCsvAction(ICsvOpenDialogFactory csvOpenDialogFactory,
            ISettingsLastRememberedPath settingsLastRememberedPath, ImportEdgingMaterialsFromCsv importEdgingMaterialsFromCsv,
            CsvImportDelimiterSettingsViewFactory csvImportDelimiterSettingsViewFactory)
        {
            _csvOpenDialogFactory = csvOpenDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _importEdgingMaterialsFromCsv = importEdgingMaterialsFromCsv;
            _csvImportDelimiterSettingsViewFactory = csvImportDelimiterSettingsViewFactory;
        }

        public string Name { get { return Resources.ImportEdgingFromCSV; } }

        public void Execute()
        {
            if (!_csvImportDelimiterSettingsViewFactory.ShowDialog().DialogResult) return;

            _csvOpenDialogFactory.OpenCsv(_settingsLastRememberedPath.LastEdgingImportExportPath, _settingsLastRememberedPath.LastEdgingImportExportFileName, _importEdgingMaterialsFromCsv.ImportCsv);
        }
    }
}
