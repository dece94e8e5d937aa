/*
 * Holds, set once through the constructor, an original material's name and UID, the UID of the
 * material replacing it, and the material's Type.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MaterialReplacement : IMaterialReplacement
    {
        public MaterialReplacement(string originalName, string originalUID, string replacementMaterialUID, Type materialType)
        {
            OriginalName = originalName;
            OriginalUID = originalUID;
            ReplacementMaterialUID = replacementMaterialUID;
            MaterialType = materialType;
        }

        public string OriginalName { get; private set; }
        public string OriginalUID { get; private set; }
        public string ReplacementMaterialUID { get; private set; }
        public Type MaterialType { get; private set; }
    }
}
