/*
 * Opens the edging item window modally, with the given view model as its data context. The
 * returned value is not passed back, so callers see only what the view model holds after the call.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using LorlaLia.Infrastructure;
    using LorlaLia.InfraStructure;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.InputItems.Interfaces;

    public class EdgingItemViewDialogFactory : IInputItemViewDialogFactory
    {
        #region Constructors and Destructors

        public EdgingItemViewDialogFactory()
        {
        }

        #endregion

        #region Public Methods

        public void CreateViewDialog(ViewModelBase viewModel)
        {
            var view = new EdgingItemView { DataContext = viewModel };

            bool? result = view.ShowDialogModal();
        }
        #endregion
    }
}
