/*
 * Creates the replace-materials view model from the text groups for all and selected items, the
 * replacement collection and the selected count. It binds that view model to a new
 * MaterialMassChangerView and opens the view. The same view model is returned after the
 * ShowDialogModal call, so the caller reads the user's choices from it.
 */
using System.Linq;
using LorlaLia.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class MassMaterialChangerDialogFactory : IMassMaterialChangerDialogFactory
    {
        private readonly IMaterialSubstitutes _materialSubstitutes;
        private readonly IMaterialSelectorViewDialogFactory _materialSelectorViewDialogFactory;
        private readonly IMaterialsGroup _materialsGroup;

        public MassMaterialChangerDialogFactory(IMaterialSubstitutes materialSubstitutes, IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory, IMaterialsGroup materialsGroup)
        {
            _materialSubstitutes = materialSubstitutes;
            _materialSelectorViewDialogFactory = materialSelectorViewDialogFactory;
            _materialsGroup = materialsGroup;
        }

        public MaterialMassChangeViewModel Create(IReplacementMaterialsGroupAsText allMaterials, IReplacementMaterialsGroupAsText selectedMaterials, IReplacementMaterialsCollection materialsCollection, int selectedItemCount)
        {
            var vm = new MaterialMassChangeViewModel(allMaterials, selectedMaterials, _materialSubstitutes, _materialSelectorViewDialogFactory, materialsCollection, _materialsGroup, selectedItemCount);
            
            var view = new MaterialMassChangerView { DataContext = vm };
            
            // Searches every window of the current WPF application for an open action chooser.
            // When one exists, the first is passed to ShowDialogModal; otherwise the overload
            // without a window is used.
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
