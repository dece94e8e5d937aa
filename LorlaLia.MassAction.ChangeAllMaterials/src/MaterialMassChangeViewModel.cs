/*
 * Backs a dialog that lists the job's materials and lets the user pick a replacement for each,
 * across either all parts or only the selected ones. The constructor loads previously remembered
 * substitutions. It then sets ReplaceAll, which builds both candidate collections once and points
 * ReplacementMaterials at one of them. ChangeMaterial opens the selector that matches a wrapper's
 * material type and stores the pick on that wrapper. GetReplacementResponse reads every shown
 * wrapper, records each original name with its replacement UID in the remembered dictionary, saves
 * that dictionary and returns the replacement list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using LorlaLia.Dialog;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
	public class MaterialMassChangeViewModel : DialogViewModelBase
	{
		private bool _replaceAll;
		private CompositeCollection _replacementMaterials;
		private readonly IEdgingMaterialSelectorViewDialogFactory _edgingMaterialSelectorViewDialogFactory;
		private readonly ISheetMaterialSelectorViewDialogFactory _sheetMaterialSelectorViewDialogFactory;
		private readonly IHardwareMaterialSelectorViewDialogFactory _hardwareMaterialSelectorViewDialogFactory;
		private readonly IReplacementMaterialsGroupAsText _allMaterials;
		private readonly IReplacementMaterialsGroupAsText _selectedMaterials;
		private readonly IMaterialSubstitutes _materialSubstitutes;
		private readonly IReplacementMaterialsCollection _materialsCollection;
		private readonly IMaterialsGroup _materialsGroup;
		/// <summary>
		/// Maps an original material name to the UID of the replacement last chosen for it; Load
		/// fills it and Save writes it back.
		/// </summary>
		private Dictionary<string, string> _currentlyUsedSubstituteMaterials;
		private CompositeCollection _materialsAll;
		private CompositeCollection _materialsSelected;
		private readonly DelegateCommand<object> _updateCommand;
		private readonly DelegateCommand<object> _cancelCommand;
		private readonly DelegateCommand<object> _changeMaterialCommand;

		public MaterialMassChangeViewModel(IReplacementMaterialsGroupAsText allMaterials,
			IReplacementMaterialsGroupAsText selectedMaterials,
			IMaterialSubstitutes materialSubstitutes,
			IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory,
			IReplacementMaterialsCollection materialsCollection,
			IMaterialsGroup materialsGroup,
			int selectedItemCount)
		{
			_sheetMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.SheetMaterialSelectorViewDialogFactory;
			_edgingMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.EdgingMaterialSelectorViewDialogFactory;
			_hardwareMaterialSelectorViewDialogFactory = materialSelectorViewDialogFactory.HardwareMaterialSelectorViewDialogFactory;
			_currentlyUsedSubstituteMaterials = new Dictionary<string, string>();
			_allMaterials = allMaterials;
			_selectedMaterials = selectedMaterials;
			_materialSubstitutes = materialSubstitutes;
			_materialsCollection = materialsCollection;
			_materialsGroup = materialsGroup;
			// Load receives the field by ref, so it may replace the dictionary instance created
			// just above rather than fill it.
			LoadSubstitutedMaterials(_materialSubstitutes);
			// Defaults to all parts when at most one item is selected: a count of 0 or 1 gives
			// true and 2 gives false. The setter also fills ReplacementMaterials, so that property
			// is never null once construction ends.
			ReplaceAll = selectedItemCount <= 1;
			_updateCommand = new DelegateCommand<object>(Update, obj => true);
			_cancelCommand = new DelegateCommand<object>(Cancel, obj => true);
			_changeMaterialCommand = new DelegateCommand<object>(ChangeMaterial, obj => true);
		}

		public DelegateCommand<object> UpdateCommand => _updateCommand;
		public DelegateCommand<object> CancelCommand => _cancelCommand;
		public DelegateCommand<object> ChangeMaterialCommand => _changeMaterialCommand;

		/// <summary>
		/// Every shown wrapper must already have a ReplacementMaterial, or reading its UID throws;
		/// AllValuesSelected reports whether that holds. Existing keys are overwritten and new
		/// names are added, so names not shown in this run keep their older substitutes.
		/// </summary>
		public ReplaceMaterialsResponse GetReplacementResponse()
		{
			var materialReplacements = new List<MaterialReplacement>();

			foreach (CollectionContainer container in ReplacementMaterials)
			{
				foreach (object replacementMaterial in container.Collection)
				{
					var wrapper = (ReplacementMaterialWrapper) replacementMaterial;

					materialReplacements.Add(new MaterialReplacement(wrapper.OriginalName, wrapper.OriginalUID, wrapper.ReplacementMaterial.UID, wrapper.MaterialType));

					if (_currentlyUsedSubstituteMaterials.ContainsKey(wrapper.OriginalName))
					{
						_currentlyUsedSubstituteMaterials[wrapper.OriginalName] = wrapper.ReplacementMaterial.UID;
					}
					else
					{
						_currentlyUsedSubstituteMaterials.Add(wrapper.OriginalName, wrapper.ReplacementMaterial.UID);
					}
				}
			}

			// Substitutions are persisted only when a response is built here, not when choices are
			// merely made in the dialog.
			SaveSubstitutedMaterials(_materialSubstitutes);
			return new ReplaceMaterialsResponse {ReplaceAll = ReplaceAll, MaterialReplacements = materialReplacements};
		}

		public string DialogTitle => Resources.MassMaterialReplacement;
		public string DialogMessage => Resources.SelectMaterialsToReplace;

		public bool ReplaceAll
		{
			get => _replaceAll;
			set
			{
				_replaceAll = value;
				ReloadReplacementMaterials();
			}
		}

		/// <summary>
		/// Each collection is created on first use and then reused, so toggling ReplaceAll back and
		/// forth keeps the choices already made in each view.
		/// </summary>
		private void ReloadReplacementMaterials()
		{
			_materialsAll = _materialsAll ?? _materialsCollection.Create(_allMaterials);
			_materialsSelected = _materialsSelected ?? _materialsCollection.Create(_selectedMaterials);
			ReplacementMaterials = ReplaceAll ? _materialsAll : _materialsSelected;
		}

		private void LoadSubstitutedMaterials(IMaterialSubstitutes materialSubstitutes)
		{
			materialSubstitutes.Load(ref _currentlyUsedSubstituteMaterials);
		}

		private void SaveSubstitutedMaterials(IMaterialSubstitutes materialSubstitutes)
		{
			materialSubstitutes.Save(_currentlyUsedSubstituteMaterials);
		}

		public CompositeCollection ReplacementMaterials
		{
			get => _replacementMaterials;
			set
			{
				_replacementMaterials = value;
				OnPropertyChanged("ReplacementMaterials");
				// NoReplacementsAvailable is derived from the collection, so it is raised along
				// with it.
				OnPropertyChanged(nameof(NoReplacementsAvailable));
			}
		}

		/// <summary>
		/// Both properties flatten every CollectionContainer into its wrappers. With no wrappers at
		/// all, NoReplacementsAvailable is true and AllValuesSelected is also true, because All
		/// over an empty sequence returns true.
		/// </summary>
		public bool NoReplacementsAvailable => !ReplacementMaterials.Cast<CollectionContainer>().SelectMany(g => g.Collection.Cast<ReplacementMaterialWrapper>(), (cc, obj) => obj).Any();
		public bool AllValuesSelected => ReplacementMaterials.Cast<CollectionContainer>().SelectMany(g => g.Collection.Cast<ReplacementMaterialWrapper>(), (cc, obj) => obj).All(w => w.ReplacementMaterial != null);

		/// <summary>
		/// The command parameter must be a ReplacementMaterialWrapper, or the cast throws. A
		/// MaterialType other than the three handled interfaces opens no selector.
		/// AllValuesSelected is raised afterwards because a pick may complete the set.
		/// </summary>
		private void ChangeMaterial(object obj)
		{
			var wrapper = (ReplacementMaterialWrapper) obj;

			if (wrapper.MaterialType == typeof(ISheetMaterial))
			{
				ShowSheetMaterialReplacementSelection(wrapper);
			}
			else if (wrapper.MaterialType == typeof(IEdgingMaterial))
			{
				ShowEdgingMaterialReplacementSelection(wrapper);
			}
			else if (wrapper.MaterialType == typeof(IHardwareMaterial))
			{
				ShowHardwareMaterialReplacementSelection(wrapper);
			}

			OnPropertyChanged(nameof(AllValuesSelected));
		}

		private void ShowSheetMaterialReplacementSelection(IReplacementMaterialWrapper replacementMaterialWrapper)
		{
			ISheetMaterialSelectorViewModel dialogViewModel = _sheetMaterialSelectorViewDialogFactory.Create(replacementMaterialWrapper);

			// The wrapper keeps its previous replacement unless the selector reports a positive
			// DialogResult; the edging and hardware paths follow the same rule.
			if (dialogViewModel.DialogResult)
			{
				replacementMaterialWrapper.ReplacementMaterial = dialogViewModel.SelectedMaterial;
			}
		}

		private void ShowEdgingMaterialReplacementSelection(IReplacementMaterialWrapper replacementMaterialWrapper)
		{
			// Only the edging selector also receives the materials group's Edging.
			IEdgingMaterialSelectorViewModel dialogViewModel = _edgingMaterialSelectorViewDialogFactory.Create(replacementMaterialWrapper, _materialsGroup.Edging);

			if (dialogViewModel.DialogResult)
			{
				replacementMaterialWrapper.ReplacementMaterial = dialogViewModel.SelectedMaterial;
			}
		}

		private void ShowHardwareMaterialReplacementSelection(IReplacementMaterialWrapper replacementMaterialWrapper)
		{
			IHardwareMaterialSelectorViewModel dialogViewModel = _hardwareMaterialSelectorViewDialogFactory.Create(replacementMaterialWrapper);

			if (dialogViewModel.DialogResult)
			{
				replacementMaterialWrapper.ReplacementMaterial = dialogViewModel.SelectedMaterial;
			}
		}

		private void Update(object obj)
		{
			DialogOk();
		}

		private void Cancel(object obj)
		{
			DialogCancel();
		}
	}
}
