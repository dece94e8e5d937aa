/*
 * Opens the replace-materials-by-tag dialog, built by the factory from the injected tag collection
 * and the job's items. A cancelled dialog becomes a response with an empty replacement list;
 * otherwise the dialog's own replacements are returned.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplaceExistingMaterialsByTagDialog : IReplaceExistingMaterialsByTagDialog
    {


        private readonly IMaterialMassChangeByTagDialogFactory _materialMassChangeByTagDialogFactory;
        private readonly IReplacementMaterialsTagCollection _replacementMaterialsTagCollection;

        public ReplaceExistingMaterialsByTagDialog(IMaterialMassChangeByTagDialogFactory materialMassChangeByTagDialogFactory, IReplacementMaterialsTagCollection replacementMaterialsTagCollection)
        {
            _materialMassChangeByTagDialogFactory = materialMassChangeByTagDialogFactory;
            _replacementMaterialsTagCollection = replacementMaterialsTagCollection;
        }

        public ReplaceMaterialWrappersResponse Show(IEnumerable<InputItems.Interfaces.IJobInputItem> allItems, IEnumerable<InputItems.Interfaces.IJobInputItem> selectedItems)
        {
            MaterialMassChangeByTagViewModel dialog = this._materialMassChangeByTagDialogFactory.Create(this._replacementMaterialsTagCollection, allItems, selectedItems);
            // Only an explicit false counts as a cancel. The empty, non-null list means callers
            // can check it without a null test, and ReplaceAll keeps its default of false.
            if (dialog.DialogResult == false)
            {
                return new ReplaceMaterialWrappersResponse { MaterialReplacementWrappers = new List<IReplacementMaterialWrapper>() };
            }
            return dialog.GetReplacements();
        }

    }
}
