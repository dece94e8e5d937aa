/*
 * Shows the single-material window through ShowDialogModal, with the given view model set as its
 * data context.
 */
namespace LorlaLia.Materials
{
    public class SheetMaterialViewDialogFactory
    {
        public void Create(SheetMaterialViewModel materialViewModel)
        {
            SheetMaterialView dialog = new SheetMaterialView();
            dialog.DataContext = materialViewModel;
            dialog.ShowDialogModal();
            return;
        }

    }
}
