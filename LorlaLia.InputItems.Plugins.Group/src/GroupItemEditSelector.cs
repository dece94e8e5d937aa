/*
 * Runs the edit dialog for an existing group and reports whether anything changed. The view model
 * is built from the factory's CopyExisting result, and the dialog is opened with both the original
 * group and that view model. The view model's IsSaved flag then decides the outcome; on save, the
 * edited group goes through CopyExisting once more before it is returned.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Group
{
    public class GroupItemEditSelector : IInputItemEditSelector
    {
        private readonly GroupInputItemViewDialogFactory groupItemViewDialogFactory;
        private readonly GroupInputItemViewModelFactory groupItemViewModelFactory;
        private readonly GroupInputItemFactory groupJobItemFactory;

        public GroupItemEditSelector(
            GroupInputItemViewDialogFactory groupItemViewDialogFactory, 
            GroupInputItemViewModelFactory groupItemViewModelFactory, 
            GroupInputItemFactory groupJobItemFactory)
        {
            this.groupItemViewDialogFactory = groupItemViewDialogFactory;
            this.groupItemViewModelFactory = groupItemViewModelFactory;
            this.groupJobItemFactory = groupJobItemFactory;
        }

        public IEditedInputItemResult EditItem(IDisplayItem jobInputItem)
        {
            // Both casts throw InvalidCastException unless the item passed in and the factory
            // result are GroupInputItem instances.
            var viewModel = this.groupItemViewModelFactory
                .CreateJobItemViewModel(
                    (GroupInputItem)this.groupJobItemFactory
                        .CopyExisting(jobInputItem));

            this.groupItemViewDialogFactory
                .CreateViewDialog(
                    (GroupInputItem) jobInputItem, 
                    viewModel);
            
            if (viewModel.IsSaved == false)
                return new EditedInputItemResultDoesNotHaveChanges(jobInputItem);
            
            var newItem = this.groupJobItemFactory
                .CopyExisting(viewModel.GroupInputItem);

            return new EditedInputItemResultHasChanges(newItem);
        }
    }
}
