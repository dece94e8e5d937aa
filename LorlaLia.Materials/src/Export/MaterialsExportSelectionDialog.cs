namespace LorlaLia.Materials.Export
{
    /// <summary>
    /// Opens the picker of the sheet, edging and hardware CSV exports as a modal window.
    /// </summary>
    public class MaterialsExportSelectionDialog
    {
        private readonly MaterialsExportHardwareCsvAction exportHardwareCsvAction;
        private readonly MaterialsExportSheetCsvAction exportSheetCsvAction;
        private readonly MaterialsExportEdgingCsvAction exportEdgingCsvAction;

        public MaterialsExportSelectionDialog(MaterialsExportHardwareCsvAction exportHardwareCsvAction,
            MaterialsExportSheetCsvAction exportSheetCsvAction, MaterialsExportEdgingCsvAction exportEdgingCsvAction)
        {
            this.exportHardwareCsvAction = exportHardwareCsvAction;
            this.exportSheetCsvAction = exportSheetCsvAction;
            this.exportEdgingCsvAction = exportEdgingCsvAction;
        }

        public void Show()
        {
            var viewModel = new ExportMaterialsSourceViewModel(exportHardwareCsvAction, exportSheetCsvAction, exportEdgingCsvAction);
            new ExportMaterialsSourceView { DataContext = viewModel }.ShowDialogModal();
        }
    }
}
