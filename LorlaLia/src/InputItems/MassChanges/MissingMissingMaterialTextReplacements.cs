/*
 * Runs the missing-materials dialog for a group of missing materials and returns the user's
 * replacements, or none if the dialog was not accepted.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.MassAction.ChangeAllMaterials;

namespace LorlaLia.InputItems.MassChanges
{
  public class MissingMissingMaterialTextReplacements : IMissingMaterialTextReplacements
  {
    private readonly IMissingMaterialChangerDialogFactory _missingMateiralsMassMaterialChangerDialogFactory;
    private readonly IMissingMaterialsCollection _missingMaterialsCollection;

    public MissingMissingMaterialTextReplacements(IMissingMaterialChangerDialogFactory missingMateiralsMassMaterialChangerDialogFactory, IMissingMaterialsCollection missingMaterialsCollection)
    {
      _missingMateiralsMassMaterialChangerDialogFactory = missingMateiralsMassMaterialChangerDialogFactory;
      _missingMaterialsCollection = missingMaterialsCollection;
    }

    public IEnumerable<IMaterialReplacement> ReplaceMissingMaterialsDialog(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText)
    {
      MissingMaterialMassChangeViewModel massChange = _missingMateiralsMassMaterialChangerDialogFactory.Create(replacementMaterialsGroupAsText, _missingMaterialsCollection);
      // Anything but true, including an unset result, returns an empty list, so neither the job
      // items nor the saved substitutes change; GetReplacements is reached only when the dialog
      // was accepted.
      if (massChange.DialogResult != true) return new List<MaterialReplacement>();

      return massChange.GetReplacements();
    }
   }
}
