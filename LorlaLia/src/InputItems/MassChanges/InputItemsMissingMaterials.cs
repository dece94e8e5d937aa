/*
 * Checks a set of job items for materials they reference that no longer exist and, if there are
 * any, lets the user replace them. CreateGroupOfAllMissingMaterials starts from an empty group and
 * merges each item's missing sheet, edging and hardware materials into it, skipping ones already
 * present. If the merged group is empty nothing else happens; otherwise the replacement dialog
 * runs once and each chosen replacement is applied to every item, each followed by validation.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.MassAction.ChangeAllMaterials;

namespace LorlaLia.InputItems.MassChanges
{
  public class InputItemsMissingMaterials : IInputItemsMissingMaterials
  {
    private readonly IMissingMaterialsFactory _missingMaterialsFactory;
    private readonly IMissingMaterialTextReplacements _missingMaterialTextReplacements;

    public InputItemsMissingMaterials(IMissingMaterialsFactory missingMaterialsFactory, IMissingMaterialTextReplacements missingMaterialTextReplacements)
    {
      _missingMaterialsFactory = missingMaterialsFactory;
      _missingMaterialTextReplacements = missingMaterialTextReplacements;    
    }

    public void CheckMissingMaterials(IEnumerable<IJobInputItem> jobItems)
    {
      IReplacementMaterialsGroupAsText replacementMaterialsGroup = CreateGroupOfAllMissingMaterials(jobItems);
    
      if (!HasMissingMaterials(replacementMaterialsGroup)) return;

      // ToList runs the dialog once and keeps its result, so the Any check and the nested loops
      // reuse it instead of enumerating the returned sequence again.
      List<IMaterialReplacement> replacementMaterials = _missingMaterialTextReplacements.ReplaceMissingMaterialsDialog(replacementMaterialsGroup).ToList();

      ApplyUserSelectedReplacements(jobItems, replacementMaterials);
    }


    private static void ApplyUserSelectedReplacements(IEnumerable<IJobInputItem> jobItems, IEnumerable<IMaterialReplacement> replacementMaterials)
    {
      // A cancelled dialog yields an empty list, so no item is changed or revalidated.
      if (!replacementMaterials.Any()) return;

      foreach (IJobInputItem jobItem in jobItems)
      {
        // Every replacement is tried on every item, whether or not that item used the material; 3
        // items and 2 replacements make 6 replace calls.
        foreach (IMaterialReplacement replacement in replacementMaterials)
        {
          jobItem.ReplaceMaterialsMatchingID(replacement.OriginalUID, replacement.ReplacementMaterialUID, 
                                             replacement.MaterialType, replacement.OriginalName);
          // Validate runs after each replacement rather than once per item, so those 6 replace
          // calls also bring 6 validations.
          jobItem.Validate();
        }
      }
    }

    private static bool HasMissingMaterials(IReplacementMaterialsGroupAsText replacementMaterialsGroup)
    {
      return replacementMaterialsGroup.HasMaterials;
    }

    private IReplacementMaterialsGroupAsText CreateGroupOfAllMissingMaterials(IEnumerable<IJobInputItem> jobItems)
    {
      IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText = _missingMaterialsFactory.Create();
      foreach (IJobInputItem jobItem in jobItems)
      {
        IReplacementMaterialsGroupAsText additionalMissingMaterials = jobItem.GetMissingMaterials();
        // The same group instance is mutated and handed back, so this reassignment keeps the
        // reference unchanged.
        replacementMaterialsGroupAsText = AddUniqueMissingMaterials(additionalMissingMaterials, replacementMaterialsGroupAsText);
      }
      return replacementMaterialsGroupAsText;
    }

    private IReplacementMaterialsGroupAsText AddUniqueMissingMaterials(IReplacementMaterialsGroupAsText additionalMissingMaterials, IReplacementMaterialsGroupAsText targetReplacementMaterialsGroupAsText)
    {
      IReplacementMaterialsGroupAsText returnList = targetReplacementMaterialsGroupAsText;
      // Each category is deduplicated only against the same category, using Contains and so
      // MaterialLookup's equality; a lookup found in several items appears once per category.
      AddUniqueHardwareMaterials(additionalMissingMaterials, returnList);

      AddUniqueEdgingMaterials(additionalMissingMaterials, returnList);

      AddUniqueSheetMaterials(additionalMissingMaterials, returnList);
      return returnList;
    }

    private static void AddUniqueSheetMaterials(IReplacementMaterialsGroupAsText additionalMissingMaterials, IReplacementMaterialsGroupAsText returnList)
    {
      foreach (MaterialLookup materialLookup in additionalMissingMaterials.SheetMaterials)
      {
        if (!returnList.SheetMaterials.Contains(materialLookup))
        {
          returnList.AddSheetMaterial(materialLookup);
        }
      }
    }

    private static void AddUniqueEdgingMaterials(IReplacementMaterialsGroupAsText additionalMissingMaterials, IReplacementMaterialsGroupAsText returnList)
    {
      foreach (MaterialLookup materialLookup in additionalMissingMaterials.EdgingMaterials)
      {
        if (!returnList.EdgingMaterials.Contains(materialLookup))
        {
          returnList.AddEdgingMaterial(materialLookup);
        }
      }
    }

    private static void AddUniqueHardwareMaterials(IReplacementMaterialsGroupAsText additionalMissingMaterials, IReplacementMaterialsGroupAsText returnList)
    {
      foreach (MaterialLookup materialLookup in additionalMissingMaterials.HardwareMaterials)
      {
        if (!returnList.HardwareMaterials.Contains(materialLookup))
        {
          returnList.AddHardwareMaterial(materialLookup);
        }
      }
    }
  }
}
