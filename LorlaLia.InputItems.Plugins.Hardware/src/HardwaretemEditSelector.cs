/*
 * Runs the edit flow for a hardware item: the dialog edits a copy, and the caller gets either the
 * untouched original or a fresh copy of the saved item.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
	public class HardwaretemEditSelector : IInputItemEditSelector
	{
		readonly HardwareItemViewDialogFactory _jobItemViewDialogFactory;
		readonly HardwareItemViewModelFactory _jobItemViewModelFactory;
		readonly HardwareJobInputItemFactory _hardwareJobInputItemFactory;
		readonly IJob _currentJob;
		public HardwaretemEditSelector(	HardwareItemViewDialogFactory jobItemViewDialogFactory, 
										HardwareItemViewModelFactory jobItemViewModelFactory,
										HardwareJobInputItemFactory hardwareJobInputItemFactory,
										IJob currentJob)
		{
			_jobItemViewDialogFactory = jobItemViewDialogFactory;
			_jobItemViewModelFactory = jobItemViewModelFactory;
			_hardwareJobInputItemFactory = hardwareJobInputItemFactory;
			_currentJob = currentJob;
		}

		public IEditedInputItemResult EditItem(IDisplayItem jobInputItem)
		{
			// CreateJobItemViewModel copies again, so the view model's item is a second copy that
			// shares the original's UID.
			var jobItemViewModel = _jobItemViewModelFactory.CreateJobItemViewModel(_hardwareJobInputItemFactory.CopyExisting(jobInputItem));
			_jobItemViewDialogFactory.CreateViewDialog((HardwareInputItem)jobInputItem, jobItemViewModel);

			if (jobItemViewModel.IsSaved == false ) return new EditedInputItemResultDoesNotHaveChanges(jobInputItem);

			// Copies the saved item so the result does not share the instance the view model
			// holds.
			var editedInputItem = _hardwareJobInputItemFactory.CopyExisting(jobItemViewModel.HardwareInputItem);
			return new EditedInputItemResultHasChanges(editedInputItem);
		}
	}


}
