/*
 * Opens a new SheetMaterialView through ShowDialogModal, with the given view model set as its
 * DataContext.
 */
namespace LorlaLia.Materials
{
    public class SheetMaterialViewDialogFactory
    {
        public void Create(SheetMaterialViewModel materialViewModel)
        {
            SheetMaterialView sheetMaterialView = new SheetMaterialView {DataContext = materialViewModel};
            sheetMaterialView.ShowDialogModal();
        }
    }
}
