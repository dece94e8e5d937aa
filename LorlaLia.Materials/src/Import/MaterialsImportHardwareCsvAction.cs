/*
 * Imports hardware materials from a CSV file in two steps. First the user confirms the delimiter
 * settings, then picks a file starting from the last remembered hardware import path and file
 * name. The chosen file goes to ImportHardwareMaterialsFromCsv.ImportCsv, which is passed to the
 * open dialog as a callback.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Csv;

namespace LorlaLia.Materials.Import
{
    public class MaterialsImportHardwareCsvAction : Interfaces.IMaterialsImportAction
    {
        private readonly ICsvOpenDialogFactory _csvOpenDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ImportHardwareMaterialsFromCsv _importHardwareMaterialsFromCsv;
        private readonly CsvImportDelimiterSettingsViewFactory _csvImportDelimiterSettingsViewFactory;

        public MaterialsImportHardwareCsvAction(ICsvOpenDialogFactory csvOpenDialogFactory, 
            ISettingsLastRememberedPath settingsLastRememberedPath, ImportHardwareMaterialsFromCsv importHardwareMaterialsFromCsv, 
            CsvImportDelimiterSettingsViewFactory csvImportDelimiterSettingsViewFactory)
        {
            _csvOpenDialogFactory = csvOpenDialogFactory;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _importHardwareMaterialsFromCsv = importHardwareMaterialsFromCsv;
            _csvImportDelimiterSettingsViewFactory = csvImportDelimiterSettingsViewFactory;
        }

        /// <summary>
        /// Localized label shown in the list of import actions.
        /// </summary>
        public string Name { get { return Resources.ImportHardwareFromCSV; } }

        public void Execute()
        {
            var csvInport =_csvImportDelimiterSettingsViewFactory.ShowDialog();

            // Cancelling the delimiter dialog ends the import before any file dialog opens.
            if(!csvInport.DialogResult) return;

            _csvOpenDialogFactory.OpenCsv(_settingsLastRememberedPath.LastHardwareImportExportPath, _settingsLastRememberedPath.LastHardwareImportExportFileName, _importHardwareMaterialsFromCsv.ImportCsv);
        }
    }
}
