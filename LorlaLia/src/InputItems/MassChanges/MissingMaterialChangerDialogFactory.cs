/*
 * Shows the dialog for replacing materials that items use but the library lacks, and returns its
 * view model. Create combines the substitutes, selector factory and materials group held here with
 * the text and missing-materials collection passed per call, sets the view model as the window's
 * data context and shows the window modally.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
    public class MissingMaterialChangerDialogFactory : IMissingMaterialChangerDialogFactory
    {
        private readonly IMaterialSubstitutes materialSubstitutes;
        private readonly IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory;
        private readonly IMaterialsGroup materialsGroup;

        public MissingMaterialChangerDialogFactory(IMaterialSubstitutes materialSubstitutes, IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory, IMaterialsGroup materialsGroup)
        {
            this.materialSubstitutes = materialSubstitutes;
            this.materialSelectorViewDialogFactory = materialSelectorViewDialogFactory;
            this.materialsGroup = materialsGroup;
        }

        public MissingMaterialMassChangeViewModel Create(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText, IMissingMaterialsCollection materialsCollection)
        {
            var viewModel = new MissingMaterialMassChangeViewModel(replacementMaterialsGroupAsText, materialSubstitutes, materialSelectorViewDialogFactory, materialsCollection, materialsGroup);
            var missingMaterialMassChangerView = new MissingMaterialMassChangerView { DataContext = viewModel };
            // Create returns only after ShowDialogModal has returned, so the caller reads the
            // user's choices from the returned view model.
            missingMaterialMassChangerView.ShowDialogModal();

            return viewModel;
        }
    }
}
