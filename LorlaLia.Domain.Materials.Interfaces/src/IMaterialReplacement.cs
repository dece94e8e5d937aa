/*
 * Read-only record of a material's original name and UID, its replacement's UID and the material's
 * runtime Type.
 */
using System;
using LorlaLia.Domain.Materials;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterialReplacement
    {
        string OriginalName{get;}
        string OriginalUID { get; }
        string ReplacementMaterialUID{get;}
        /// <summary>
        /// Type is kept so the UIDs can be matched against the right kind of material.
        /// </summary>
        Type MaterialType { get; }
    }
}
