/*
 * Carries the chosen material replacements and the ReplaceAll flag from the replace-materials
 * dialog.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplaceMaterialsResponse
    {
        public IEnumerable<IMaterialReplacement> MaterialReplacements { get; set; }
        public bool ReplaceAll { get; set; }
    }
}
