using LorlaLia.InputItems.Import;

namespace LorlaLia.Materials.Import
{
    /// <summary>
    /// Opens the picker of the sheet, edging and hardware CSV imports as a modal window.
    /// </summary>
    public class MaterialsImportSelectionDialog
    {
        private readonly MaterialsImportHardwareCsvAction importHardwareCsvAction;
        private readonly MaterialsImportSheetCsvAction importSheetCsvAction;
        private readonly MaterialsImportEdgingCsvAction importEdgingCsvAction;

        public MaterialsImportSelectionDialog(MaterialsImportHardwareCsvAction importHardwareCsvAction,
            MaterialsImportSheetCsvAction importSheetCsvAction, MaterialsImportEdgingCsvAction importEdgingCsvAction)
        {
            this.importHardwareCsvAction = importHardwareCsvAction;
            this.importSheetCsvAction = importSheetCsvAction;
            this.importEdgingCsvAction = importEdgingCsvAction;
        }

        public void Show()
        {
            var viewModel = new ImportMaterialsSourceViewModel(importHardwareCsvAction, importSheetCsvAction, importEdgingCsvAction);
            new ImportMaterialsSourceView { DataContext = viewModel }.ShowDialogModal();
        }
    }
}
