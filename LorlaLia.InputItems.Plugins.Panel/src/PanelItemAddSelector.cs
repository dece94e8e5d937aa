/*
 * Adds a panel by building a new item from the shown one and letting the user edit it in the panel
 * dialog. It then returns either the saved item or a cancelled result.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelItemAddSelector : IInputItemAddSelector
    {
        private readonly IPanelItemViewModelFactory _panelItemViewModelFactory;
        private readonly IJobInputItemFactory _panelJobInputItemFactory;

        public PanelItemAddSelector(IPanelItemViewModelFactory panelItemViewModelFactory,IJobInputItemFactory panelJobInputItemFactory)
        {
            _panelItemViewModelFactory = panelItemViewModelFactory;
            _panelJobInputItemFactory = panelJobInputItemFactory;
        }

        public IAddedInputItemResult AddItem(IDisplayItem jobInputItem)
        {
            // The quantity is set explicitly after CreateNewItemOffExisting, so the new item
            // starts with the same quantity as the shown one.
            var newJobInputItem=(PanelInputItem)_panelJobInputItemFactory.CreateNewItemOffExisting(jobInputItem);
            newJobInputItem.Quantity = jobInputItem.Quantity;

            var vm=_panelItemViewModelFactory.CreateJobItemViewDialog(newJobInputItem);
            // A dialog closed without saving gives a cancelled result, and nothing is added.
            if (!vm.IsSaved)
                return new AddedInputItemResultWasCancelled();

            return new AddedInputItemResult(vm.PanelInputItem);
        }
    }
}
