/*
 * Opens the replace-materials dialog through the factory, passing the all-items and selected-items
 * material groups and the selected item count. When the dialog is cancelled it returns an empty
 * replacement list, so callers always get a non-null sequence; otherwise it returns the dialog's
 * own response.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplaceExistingMaterialsDialog : IReplaceExistingMaterialsDialog
    {



        private readonly IReplacementMassMaterialChangerDialogFactory _replacementMassMaterialChangerDialogFactory;

        public ReplaceExistingMaterialsDialog(IReplacementMassMaterialChangerDialogFactory replacementMassMaterialChangerDialogFactory)
        {
            _replacementMassMaterialChangerDialogFactory = replacementMassMaterialChangerDialogFactory;
        }

        public ReplaceMaterialsResponse Show(IReplacementMaterialsGroupAsText allMaterials, IReplacementMaterialsGroupAsText selectedMaterials, int selectedItemCount)
        {
            MaterialMassChangeViewModel dialog = _replacementMassMaterialChangerDialogFactory.Create(allMaterials, selectedMaterials, selectedItemCount);
            // An explicit false alone counts as a cancel; any other result reads the dialog's
            // replacements.
            if (dialog.DialogResult == false)
            {
                return new ReplaceMaterialsResponse { MaterialReplacements = new List<IMaterialReplacement>() };
            }

            return dialog.GetReplacementResponse();
        }


    }
}
