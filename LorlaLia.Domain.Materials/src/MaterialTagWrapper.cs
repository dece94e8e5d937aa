/*
 * Holds a tag together with the UID, name and CLR type of a material, as a mutable implementation
 * of IMaterialTagWrapper.
 */
namespace LorlaLia.Materials
{
    using System;

    using Domain.Materials.Interfaces;

    public class MaterialTagWrapper : IMaterialTagWrapper
    {
        /// <summary>
        /// Arguments run tag, UID, name, type, and every property stays settable afterwards.
        /// </summary>
        public MaterialTagWrapper(string tag, string materialUID, string materialName, Type materialType)
        {
            this.Tag = tag;
            this.MaterialUID = materialUID;
            this.MaterialType = materialType;
            this.MaterialName = materialName;
        }

        public string Tag { get; set; }
        public string MaterialUID { get; set; }
        public string MaterialName { get; set; }
        public Type MaterialType { get; set; }
    }
}
