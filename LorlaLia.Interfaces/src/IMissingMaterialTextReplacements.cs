/*
 * Runs a dialog over a group of replacement materials given as text and returns a sequence of
 * material replacements.
 */
using System.Collections.Generic;

using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IMissingMaterialTextReplacements
    {
        IEnumerable<IMaterialReplacement> ReplaceMissingMaterialsDialog(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText);
    }
}
