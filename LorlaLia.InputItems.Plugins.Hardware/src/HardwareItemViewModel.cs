/*
 * Backs an editing dialog for one hardware input item. Commands and setters write name, material
 * and tag changes straight into the wrapped HardwareInputItem, and the getters read them back for
 * binding. The material is kept only as a UID on the item and is looked up in the materials
 * collection on every read, so changing it raises change notifications and publishes
 * InputBoxRevalidateEvent with this view model. Save records the name for auto-complete, updates
 * the item's last known material name and sets IsSaved and CloseWindow. Cancel only sets
 * CloseWindow, so edits already written into the item stay there.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Plugins.Hardware
{
	public class HardwareItemViewModel : ViewModelBase
	{
		#region Member Variables

		private readonly HardwareInputItem m_hardwareInputItem;
		private readonly IEventAggregator m_eventAggregator;
		private readonly IMaterials<IHardwareMaterial> m_hardwareMaterials;
		private readonly HardwareItemViewModelFactory m_hardwareItemViewModelFactory;
		private readonly IHardwareMaterialSelectorDialogFactory m_hardwareMaterialSelectorDialogFactory;
		private readonly IAutoCompleteItems m_autoCompleteItems;

		#endregion

		#region Constructor
		public HardwareItemViewModel(HardwareInputItem hardwareInputItem, IEventAggregator eventAggregator,
												IMaterials<IHardwareMaterial> hardwareMaterials, IHardwareMaterialSelectorDialogFactory hardwareMaterialSelectorDialogFactory,
												HardwareItemViewModelFactory hardwareItemViewModelFactory, IAutoCompleteItems autoCompleteItems)
		{
			m_eventAggregator = eventAggregator;
			m_hardwareMaterials = hardwareMaterials;
			m_autoCompleteItems = autoCompleteItems;
			m_hardwareMaterialSelectorDialogFactory = hardwareMaterialSelectorDialogFactory;
			m_hardwareInputItem = hardwareInputItem;
			m_hardwareItemViewModelFactory = hardwareItemViewModelFactory;
			// Every command's can-execute delegate returns true, so none of them is ever disabled
			// by the view model.
			SaveCommand = new DelegateCommand<object>(o => DoSave(), (o) => true);
			CancelCommand = new DelegateCommand<object>(o => DoCancelCommand(), o => true);
			ChangeMaterialCommand = new DelegateCommand<object>(o => DoChangeMaterialCommand(), o => true);
			ShowPieceAdvancedSettingsCommand = new DelegateCommand<object>(DoAdvancedSettingsCommand, o => true);
			ShowMaterialTagsCommand = new DelegateCommand<object>(DoShowMaterialTagsCommand, o => true);
			RemoveAutoCompleteCommand = new DelegateCommand<object>(DoRemoveAutoCompleteCommand, o => true);
			FocusNextElementCommand = new DelegateCommand<object>(FocusNextElement, o => true);
		}

		#endregion

		#region Handler Methods
		private void DoRemoveAutoCompleteCommand(object sender)
		{
			// A null parameter is ignored instead of failing on ToString.
			if (sender == null)
			{
				return;
			}

			string nameToRemove = sender.ToString();

			// The entry is removed by its lower-cased form. The notification that follows makes
			// the binding read PieceNameAutoCompleteItems again, which builds a fresh list.
			m_autoCompleteItems.Remove(nameToRemove.ToLower());

			OnPropertyChanged("PieceNameAutoCompleteItems");
		}
		private void DoSave()
		{
			// Only a name with non-whitespace content is stored for auto-complete; null, empty or
			// blank names are skipped.
			if ((HardwareInputItem.Name != null) && (HardwareInputItem.Name.Trim() != string.Empty))
			{
				m_autoCompleteItems.Add(HardwareInputItem.Name);
			}

			HardwareInputItem.UpdateLastKnownMaterialName();
			IsSaved = true;
			CloseWindow = true;
		}

		private void DoCancelCommand()
		{
			CloseWindow = true;
		}

		private void DoChangeMaterialCommand()
		{
			var hardwareMaterial = m_hardwareMaterials.TryGetMaterialByUID(HardwareInputItem.MaterialUID);
			// The selector is seeded with the current material, which is null when the item's UID
			// resolves to nothing. The title is built from three resource strings.
			var hardwareMaterialSelectorViewModel = m_hardwareMaterialSelectorDialogFactory.Create(hardwareMaterial, Resources.Hardware + Resources.Space + Resources.Material);

			// Only a positive DialogResult applies the selection; the item's UID is replaced with
			// the selected material's UID.
			if (hardwareMaterialSelectorViewModel.DialogResult)
			{
				HardwareInputItem.MaterialUID = hardwareMaterialSelectorViewModel.SelectedMaterial.UID;
				OnPropertyChanged("Materials");
				OnPropertyChanged("HardwareMaterial");
				m_eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);

				FocusNextElement(null);
			}
			else if (HardwareMaterial == null)
			{
				MessageBox.Show(Resources.HardwareTypeNeedsToBeSet, Resources.NoHardwareType, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		private void DoAdvancedSettingsCommand(object commandParameter)
		{
			m_hardwareItemViewModelFactory.CreateAdvancedJobItemViewDialog(m_hardwareInputItem);
		}

		private void DoShowMaterialTagsCommand(object commandParameter)
		{
			var materialTags = m_hardwareItemViewModelFactory.CreateMaterialTagsViewDialog(m_hardwareInputItem);
			// The tags dialog may have changed MaterialTag, so both tag-derived properties are
			// re-announced.
			OnPropertyChanged("ShowMaterialTagIndicator");
			OnPropertyChanged("MaterialTagTooltip");
		}
		#endregion

		#region Public Properties
		public DelegateCommand<object> SaveCommand { get; private set; }

		public DelegateCommand<object> CancelCommand { get; private set; }

		public DelegateCommand<object> ChangeMaterialCommand { get; private set; }

		public DelegateCommand<object> ShowPieceAdvancedSettingsCommand { get; private set; }

		public DelegateCommand<object> ShowMaterialTagsCommand { get; private set; }

		public DelegateCommand<object> RemoveAutoCompleteCommand { get; private set; }

		public DelegateCommand<object> FocusNextElementCommand { get; private set; }

		public IMaterials<IHardwareMaterial> PieceSheetMaterials
		{
			get { return m_hardwareMaterials; }
		}

		public ObservableCollection<IHardwareMaterial> Materials
		{
			get
			{
				// A new collection sorted by Name is built on every read, so raising a change for
				// "Materials" is enough to refresh the list.
				return
					new ObservableCollection<IHardwareMaterial>(m_hardwareMaterials.OrderBy((i) => i.Name).ToList());
			}
		}

		public IEnumerable<string> PieceNameAutoCompleteItems
		{
			get
			{
				return new List<string>(m_autoCompleteItems.Select((i) => i.Data));
			}
		}

		public bool IsSaved { get; private set; }

		public HardwareInputItem HardwareInputItem
		{
			get { return m_hardwareInputItem; }
		}

		public string MaterialTagTooltip
		{
			get
			{
				// An empty or null tag shows Resources.None. For example, tag "X" gives the
				// MaterialTag label, a newline, then "X".
				string tag = string.IsNullOrEmpty(HardwareInputItem.MaterialTag) ? Resources.None : HardwareInputItem.MaterialTag;
				return string.Format("{0}{1}{2}", Resources.MaterialTag, "\n", tag);
			}
		}

		public bool ShowMaterialTagIndicator
		{
			get
			{
				return (!(string.IsNullOrEmpty(HardwareInputItem.MaterialTag)));
			}
		}

		public IHardwareMaterial HardwareMaterial
		{
			get
			{
				var uid = HardwareInputItem.MaterialUID;
				// The value is resolved from the UID on each access, so it can be null when no
				// material matches.
				return m_hardwareMaterials.TryGetMaterialByUID(uid);
			}
			set
			{
				// Null is ignored, so a binding can never clear the material this way.
				if (value == null)
				{
					return;
				}

				var materialUID = value.UID;
				// Setting the same UID again returns early, which avoids a redundant notification
				// and revalidation event.
				if (HardwareInputItem.MaterialUID == materialUID)
				{
					return;
				}
				HardwareInputItem.MaterialUID = materialUID;
				OnPropertyChanged("HardwareMaterial");
				m_eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
			}
		}
		#endregion
	}
}
