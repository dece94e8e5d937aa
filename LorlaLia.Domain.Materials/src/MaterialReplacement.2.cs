/*
 * Holds a record pairing a material's original name and UID with the UID of its replacement
 * material and the material's runtime Type; every value is set once in the constructor.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MaterialReplacement : IMaterialReplacement
    {
        public MaterialReplacement(
            string originalName,
            string originalUID,
            string replacementMaterialUID,
            Type materialType)
        {
            // Arguments are stored as given with no checks, so null or empty UIDs are accepted.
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
