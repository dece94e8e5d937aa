/*
 * Lets the user edit an edging input item in a dialog and reports whether it changed. EditItem
 * passes the incoming item through the job item factory's CopyExisting and wraps the result in a
 * view model. It then opens the dialog on that view model and, after the call returns, reads the
 * view model's IsSaved flag. The result is either the untouched original or a changed result built
 * from the view model's item.
 */
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingItemEditSelector : IInputItemEditSelector
    {
        private readonly EdgingItemViewDialogFactory edgingItemViewDialogFactory;
        private readonly EdgingItemViewModelFactory edgingItemViewModelFactory;
        private readonly EdgingJobInputItemFactory generatedEdgingJobItemFactory;
        private readonly IJob currentJob;
        public EdgingItemEditSelector(EdgingItemViewDialogFactory edgingItemViewDialogFactory, EdgingItemViewModelFactory edgingItemViewModelFactory, EdgingJobInputItemFactory generatedEdgingJobItemFactory, IJob currentJob)
        {
            this.edgingItemViewDialogFactory = edgingItemViewDialogFactory;
            this.edgingItemViewModelFactory = edgingItemViewModelFactory;
            this.generatedEdgingJobItemFactory = generatedEdgingJobItemFactory;
            this.currentJob = currentJob;
        }
        public IEditedInputItemResult EditItem(IDisplayItem jobInputItem)
        {
            // The cast throws InvalidCastException if CopyExisting returns anything other than an
            // EdgingInputItem. The dialog works on this returned object, not on jobInputItem.
            var edgingItemViewModel = edgingItemViewModelFactory.CreateJobItemViewModel((EdgingInputItem)generatedEdgingJobItemFactory.CopyExisting(jobInputItem));
            edgingItemViewDialogFactory.CreateViewDialog(edgingItemViewModel);
            // If the dialog was not saved, the caller gets back the same instance it passed in.
            if (!edgingItemViewModel.IsSaved) return new EditedInputItemResultDoesNotHaveChanges(jobInputItem);
            // The saved item goes through CopyExisting again before it is returned.
            var edgingInputItem = generatedEdgingJobItemFactory.CopyExisting(edgingItemViewModel.EdgingInputItem);
            return new EditedInputItemResultHasChanges(edgingInputItem);
        }
    }
}
