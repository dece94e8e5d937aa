/*
 * Carries the by-tag dialog's chosen replacement wrappers and its ReplaceAll flag back to the
 * caller.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplaceMaterialWrappersResponse
    {
        public IEnumerable<IReplacementMaterialWrapper> MaterialReplacementWrappers { get; set; }
        public bool ReplaceAll { get; set; }
    }
}
