/*
 * Pairs a material's original name and UID with a settable replacement material and tag wrapper,
 * plus its Type and a type description.
 */
using System;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IReplacementMaterialWrapper
    {
        string OriginalName { get; }
        string OriginalUID { get; }
        IMaterial ReplacementMaterial { get; set; }
        string MaterialTypeDescription { get; }
        Type MaterialType { get; }
        IMaterialTagWrapper MaterialTagWrapper { get; set; }
    }
}
