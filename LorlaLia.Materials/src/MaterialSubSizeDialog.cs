/*
 * Shows a modal sub-size input view bound to a new view model made from the maximum and current
 * sizes, then hands back that view model.
 */
namespace LorlaLia.Materials
{
    using InfraStructure.Xaml;

    using Optimize.Interfaces;

    public class MaterialSubSizeDialog
    {
        public MaterialSubSizeDialog()
        {
        }

        public MaterialSubSizeInputViewModel Show(ISheetSize maxSize, ISheetSize value)
        {
            var viewModel = new MaterialSubSizeInputViewModel(maxSize, value);

            var view = new MaterialSubSizeInputView { DataContext = viewModel };

            // The caller reads the outcome from the returned view model rather than from this
            // call's result.
            view.ShowDialogModal();

            return viewModel;
        }
    }
}
