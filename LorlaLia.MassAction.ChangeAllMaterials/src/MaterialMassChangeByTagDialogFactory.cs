/*
 * Creates the replace-by-tag view model from the tag collection, all and selected items, and the
 * injected material services. It binds that view model to a new MaterialMassChangeByTagView and
 * opens it through ShowDialogModal. The view model is returned after that call so the caller can
 * read the user's choices.
 */
using System.Linq;
using LorlaLia.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
	public class MaterialMassChangeByTagDialogFactory : IMaterialMassChangeByTagDialogFactory
	{
		private readonly IMaterialSubstitutes _materialSubstitutes;
		private readonly IMaterialSelectorViewDialogFactory _materialSelectorViewDialogFactory;
		private readonly IMaterialsGroup _materialsGroup;
		private readonly ISelectMaterial _selectMaterial;

		public MaterialMassChangeByTagDialogFactory(IMaterialSubstitutes materialSubstitutes, IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory, IMaterialsGroup materialsGroup, ISelectMaterial selectMaterial )
		{
			_selectMaterial = selectMaterial;
			_materialSubstitutes = materialSubstitutes;
			_materialSelectorViewDialogFactory = materialSelectorViewDialogFactory;
			_materialsGroup = materialsGroup;
		}

		public MaterialMassChangeByTagViewModel Create( IReplacementMaterialsTagCollection materialsTagCollection, IEnumerable<IJobInputItem> items, IEnumerable<IJobInputItem> selectedItems )
		{
			var vm = new MaterialMassChangeByTagViewModel( _materialSubstitutes, _materialSelectorViewDialogFactory, _materialsGroup, materialsTagCollection, items, selectedItems, _selectMaterial );

			var view = new MaterialMassChangeByTagView { DataContext = vm };

			// Looks through the current WPF application's windows for an open action chooser. If
			// one is found, the first is passed to ShowDialogModal; otherwise the overload without
			// a window is used.
			var massChangeSelectionViews = System.Windows.Application.Current.Windows.OfType<MassChangesSelectionView>();

			if ( massChangeSelectionViews.Any() )
			{
				view.ShowDialogModal( massChangeSelectionViews.First() );
			}
			else
			{
				view.ShowDialogModal();
			}

			return vm;
		}
	}
}
