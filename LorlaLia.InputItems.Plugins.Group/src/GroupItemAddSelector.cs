/*
 * Creates a new group from an existing display item and hands it to a dialog-backed view model.
 * The result is cancelled unless the view model reports IsSaved; in that case the view model's
 * group is returned.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Group
{
    public class GroupItemAddSelector : IInputItemAddSelector
    {
        private readonly GroupInputItemViewModelFactory groupItemViewModelFactory;
        private readonly GroupInputItemFactory groupJobItemFactory;

        public GroupItemAddSelector(GroupInputItemViewModelFactory groupItemViewModelFactory, GroupInputItemFactory groupJobItemFactory)
        {
            this.groupItemViewModelFactory = groupItemViewModelFactory;
            this.groupJobItemFactory = groupJobItemFactory;
        }

        public IAddedInputItemResult AddItem(IDisplayItem jobInputItem)
        {
            var newItem = this.groupJobItemFactory.CreateNewItemOffExisting(jobInputItem);
            // Quantity is taken from the source item after creation, overriding whatever the
            // factory set.
            newItem.Quantity = jobInputItem.Quantity;

            var viewModel = this.groupItemViewModelFactory.CreateJobItemViewDialog((GroupInputItem)newItem);
            
            return viewModel.IsSaved == false 
                ? (IAddedInputItemResult) new AddedInputItemResultWasCancelled()
                : new AddedInputItemResult(viewModel.GroupInputItem);
        }
    }
}
