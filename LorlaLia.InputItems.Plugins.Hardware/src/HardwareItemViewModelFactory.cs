/*
 * Builds hardware item view models and shows them in modal WPF windows. The main dialog works on a
 * copy of the given item made by the input item factory, so edits stay off the caller's item until
 * the caller reads them back from the returned view model. The advanced and material tag dialogs
 * instead wrap the item passed in. They are owned by the open main hardware dialog, so they must
 * be opened while it is showing.
 */
using System.Linq;
using System.Windows;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using Microsoft.Practices.Prism.Events;
using LorlaLia.InputItems.Interfaces;
using AutoMapper;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.InputItems.Plugins.Hardware
{
	public class HardwareItemViewModelFactory
	{
		readonly ISettingsMiscWrapper _settingsMisc;
		readonly IEventAggregator _eventAggregator;
		readonly IImageRepository _imageRepository;
		readonly HardwareJobInputItemFactory _hardwareJobInputItemFactory;
		readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
		readonly IHardwareMaterialSelectorDialogFactory _hardwareMaterialSelectorDialogFactory;
		readonly IAutoCompleteItems _autoCompleteItems;

		public HardwareItemViewModelFactory(IBasicApplicationInfrastructure basicApplicationInfrastructure,
												HardwareJobInputItemFactory hardwareJobInputItemFactory,
												IMaterials<IHardwareMaterial> hardwareMaterials,
												IHardwareMaterialSelectorDialogFactory hardwareMaterialSelectorDialogFactory,
												IAutoCompleteItems autoCompleteItems)
		{
			_settingsMisc = basicApplicationInfrastructure.SettingsMiscWrapper;
			_eventAggregator = basicApplicationInfrastructure.EventAggregator;
			_imageRepository = basicApplicationInfrastructure.ImageRepository;
			_hardwareJobInputItemFactory = hardwareJobInputItemFactory;
			_hardwareMaterials = hardwareMaterials;
			_hardwareMaterialSelectorDialogFactory = hardwareMaterialSelectorDialogFactory;
			_autoCompleteItems = autoCompleteItems;
		}

		public HardwareItemViewModel CreateJobItemViewModel(IDisplayItem generatedHardwareItem)
		{
			// Copies the item first, so the view model never edits the instance it was given;
			// CopyExisting throws unless the item is a HardwareInputItem.
			return new HardwareItemViewModel((HardwareInputItem)_hardwareJobInputItemFactory.CopyExisting(generatedHardwareItem), _eventAggregator, _hardwareMaterials, _hardwareMaterialSelectorDialogFactory, this, _autoCompleteItems);
		}

		public HardwareItemViewModel CreateJobItemViewDialog(HardwareInputItem hardwareInputItem)
		{
			var jobItemViewModel = new HardwareItemViewModel((HardwareInputItem)_hardwareJobInputItemFactory.CopyExisting(hardwareInputItem), _eventAggregator, _hardwareMaterials, _hardwareMaterialSelectorDialogFactory, this, _autoCompleteItems);
			var displayItemView = new HardwareItemView
			{
				DataContext = jobItemViewModel
			};
			
			// Blocks until the window closes; the add selector learns the outcome from the view
			// model's IsSaved flag, not from this return value.
			var result = displayItemView.ShowDialogModal();
			return jobItemViewModel;
		}


		public HardwareItemAdvancedViewModel CreateAdvancedJobItemViewDialog(HardwareInputItem hardwareInputItem)
		{
			// No copy is made here: the view model gets the same item the caller holds.
			var advancedJobItemViewModel = new HardwareItemAdvancedViewModel(hardwareInputItem, _autoCompleteItems);
			
			var advancedHardwareItemView = new HardwareItemAdvancedView();
			advancedHardwareItemView.DataContext = advancedJobItemViewModel;

			// First() throws if no HardwareItemView window is open, so this must run while the
			// main dialog is showing.
			var result = advancedHardwareItemView.ShowDialogModal(Application.Current.Windows.OfType<HardwareItemView>().First());
			
			return advancedJobItemViewModel;
		}


		public HardwareMaterialTagsViewModel CreateMaterialTagsViewDialog(HardwareInputItem hardwareInputItem)
		{
			var advancedJobItemViewModel = new HardwareMaterialTagsViewModel(hardwareInputItem, _autoCompleteItems);

			var advancedHardwareItemView = new HardwareMaterialTagsView();
			advancedHardwareItemView.DataContext = advancedJobItemViewModel;

			// Same owner rule as the advanced dialog: it needs an open HardwareItemView.
			var result = advancedHardwareItemView.ShowDialogModal(Application.Current.Windows.OfType<HardwareItemView>().First());
			
			return advancedJobItemViewModel;
		}
	}
}
