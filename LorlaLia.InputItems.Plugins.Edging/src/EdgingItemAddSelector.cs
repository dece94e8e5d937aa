/*
 * Creates a new edging input item from an existing display item and copies its quantity across. It
 * opens the edging edit dialog on that item and returns an added result only if the dialog was
 * saved, otherwise a cancelled result.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingItemAddSelector : IInputItemAddSelector
    {
        private readonly EdgingItemViewModelFactory _edgingItemViewModelFactory;
        private readonly EdgingJobInputItemFactory _edgingJobInputItemFactory;

        public EdgingItemAddSelector(EdgingItemViewModelFactory edgingItemViewModelFactory, EdgingJobInputItemFactory generatedEdgingJobItemFactory)
        {
            _edgingItemViewModelFactory = edgingItemViewModelFactory;
            _edgingJobInputItemFactory = generatedEdgingJobItemFactory;
        }

        public IAddedInputItemResult AddItem(IDisplayItem jobInputItem)
        {
            IDisplayItem newItem = _edgingJobInputItemFactory.CreateNewItemOffExisting(jobInputItem);
            newItem.Quantity = jobInputItem.Quantity;

            // The hard cast throws if the factory returns anything other than an EdgingInputItem.
            // The result wraps the dialog's item, not newItem.
            var viewModel = _edgingItemViewModelFactory.CreateJobItemViewDialog((EdgingInputItem)newItem);

            if (!viewModel.IsSaved)
            {
                return new AddedInputItemResultWasCancelled();
            }

            return new AddedInputItemResult(viewModel.EdgingInputItem);
        }
    }
}
