/*
 * Runs the add flow for hardware items. It derives a new item from the selected one through the
 * input item factory, then opens the edit dialog on it. It reports either a cancelled result or
 * the item the user saved.
 */
using System.Windows;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using AutoMapper;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.InputItems.Plugins.Hardware
{
	public class HardwareItemAddSelector : IInputItemAddSelector
	{
		readonly HardwareItemViewModelFactory _jobItemViewModelFactory;
		readonly HardwareJobInputItemFactory _hardwareJobInputItemFactory;

		public HardwareItemAddSelector(	HardwareItemViewModelFactory jobItemViewModelFactory,
										HardwareJobInputItemFactory hardwareJobInputItemFactory)
		{
			_jobItemViewModelFactory = jobItemViewModelFactory;
			_hardwareJobInputItemFactory = hardwareJobInputItemFactory;
		}

		public IAddedInputItemResult AddItem(IDisplayItem jobInputItem)
		{
			var unique = _hardwareJobInputItemFactory.CreateNewItemOffExisting(jobInputItem);
			// Keeps the selected item's quantity, also when the factory gives a blank item from
			// Create.
			unique.Quantity = jobInputItem.Quantity;
			var jobItemViewModel = _jobItemViewModelFactory.CreateJobItemViewDialog((HardwareInputItem)unique);

			// The dialog edits its own copy, so only the view model's item, read after saving,
			// carries the user's changes.
			if (jobItemViewModel.IsSaved == false)
				return new AddedInputItemResultWasCancelled();

			return new AddedInputItemResult(jobItemViewModel.HardwareInputItem);
		}
	}

	
}
