/*
 * Edits a panel on a copy and reports whether anything changed. The original item is only copied
 * and compared, never handed to the dialog.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PaneltemEditSelector : IInputItemEditSelector
    {
        private readonly IPanelItemViewModelFactory _panelItemViewModelFactory;
        private readonly PanelJobInputItemFactory _generatedPanelJobItemFactory;

        public PaneltemEditSelector(IPanelItemViewModelFactory panelItemViewModelFactory,PanelJobInputItemFactory generatedPanelJobItemFactory)
        {
            _panelItemViewModelFactory = panelItemViewModelFactory;
            _generatedPanelJobItemFactory = generatedPanelJobItemFactory;
        }
     
        public IEditedInputItemResult EditItem(IDisplayItem jobInputItem)
        {
            var itemToEdit=(PanelInputItem)_generatedPanelJobItemFactory.CopyExisting(jobInputItem);

            var vm = _panelItemViewModelFactory.CreateJobItemViewDialog(itemToEdit);
            if(!vm.IsSaved)
                return new EditedInputItemResultDoesNotHaveChanges(jobInputItem);

            // Saving without a real change, judged by Equals against the original, is reported the
            // same as cancelling, with the original item.
            if(jobInputItem.Equals(vm.PanelInputItem))
                return new EditedInputItemResultDoesNotHaveChanges(jobInputItem);

            // The result carries a further copy, so it does not share an instance with the view
            // model's item.
            var editedInputItem = _generatedPanelJobItemFactory.CopyExisting(vm.PanelInputItem);
            return new EditedInputItemResultHasChanges(editedInputItem);
        }
    }
}
