/*
 * Builds the edging view models and shows their dialogs, handing each the event aggregator,
 * material list, selector factory and autocomplete items given to this factory. The main dialog
 * edits the item returned by the input-item factory's CopyExisting rather than the argument. The
 * advanced and material-tag dialogs edit the argument directly and are shown against an open
 * EdgingItemView. Each method returns its view model after the dialog call so that callers read
 * the outcome from it.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Events;
using System.Linq;
using System.Windows;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingItemViewModelFactory
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Domain.Materials.Interfaces.IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly EdgingJobInputItemFactory _edgingJobInputItemFactory;
        private readonly IEdgingMaterialSelectorViewDialogFactory _edgingMaterialSelectorViewDialogFactory;
        private readonly IAutoCompleteItems _autoCompleteItems;

        public EdgingItemViewModelFactory(
            IBasicApplicationInfrastructure basicApplicationInfrastructure,
            Domain.Materials.Interfaces.IMaterials<IEdgingMaterial> edgingMaterials,
            EdgingJobInputItemFactory generatedEdgingJobItemFactory,
            IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory,
            IAutoCompleteItems autoCompleteItems)
        {
            // Only the event aggregator is taken from the infrastructure object; the object itself
            // is not kept.
            _eventAggregator = basicApplicationInfrastructure.EventAggregator;
            _edgingMaterials = edgingMaterials;
            _edgingJobInputItemFactory = generatedEdgingJobItemFactory;
            _edgingMaterialSelectorViewDialogFactory = edgingMaterialSelectorViewDialogFactory;
            _autoCompleteItems = autoCompleteItems;
        }

        #region Create View Models

        public EdgingItemViewModel CreateJobItemViewModel(EdgingInputItem generatedEdgingItem)
        {
            var item = (EdgingInputItem)_edgingJobInputItemFactory.CopyExisting(generatedEdgingItem);

            // The factory passes itself so the view model can open the advanced and material-tag
            // dialogs.
            var viewModel = new EdgingItemViewModel(item, _eventAggregator, _edgingMaterials, _edgingMaterialSelectorViewDialogFactory, this, _autoCompleteItems);

            return viewModel;
        }        

        #endregion

        #region Create And Show View Dialog

        public EdgingItemViewModel CreateJobItemViewDialog(EdgingInputItem edgingInputItem)
        {
            var viewModel = this.CreateJobItemViewModel(edgingInputItem);

            var viewDialog = new EdgingItemView()
            {
                DataContext = viewModel,
            };
            // The dialog's bool? result is discarded; AddItem reads IsSaved on the returned view
            // model instead.
            bool? temp = viewDialog.ShowDialogModal();            

            return viewModel;
        }

        public EdgingItemAdvancedViewModel CreateAdvancedJobItemViewDialog(EdgingInputItem edgingInputItem)
        {
            var viewModel = new EdgingItemAdvancedViewModel(edgingInputItem, _autoCompleteItems);

            var viewDialog = new EdgingItemAdvancedView()
            {
                DataContext = viewModel,
            };
            // First throws when no EdgingItemView is open. If several are open, the first one in
            // Application.Current.Windows is passed to ShowDialogModal.
            bool? temp = viewDialog.ShowDialogModal(Application.Current.Windows.OfType<EdgingItemView>().First());

            return viewModel;
        }

        public EdgingMaterialTagsViewModel CreateMaterialTagsViewDialog(EdgingInputItem edgingInputItem)
        {
            var viewModel = new EdgingMaterialTagsViewModel(edgingInputItem, _autoCompleteItems);

            var viewDialog = new EdgingMaterialTagsView
            {
                DataContext = viewModel,
            };

            // Uses the same EdgingItemView lookup as the advanced dialog, so it also requires an
            // open EdgingItemView.
            bool? temp = viewDialog.ShowDialogModal(Application.Current.Windows.OfType<EdgingItemView>().First());

            return viewModel;
        }

        #endregion
    }
}
