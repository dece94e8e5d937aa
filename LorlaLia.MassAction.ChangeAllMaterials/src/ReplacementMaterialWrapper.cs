using System;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    /// <summary>
    /// One row of a material replacement dialog: a material the items use, by name, UID and type,
    /// and the material chosen to replace it. Rows built from a tag keep the tag as well.
    /// </summary>
    public class ReplacementMaterialWrapper : NotifyPropertyChanged, IReplacementMaterialWrapper
    {
        private IMaterial _replacementMaterial;

        public ReplacementMaterialWrapper(string originalName, string originalUID, IMaterial replacementMaterial, Type materialType)
        {
            OriginalName = originalName;
            OriginalUID = originalUID;
            MaterialType = materialType;
            _replacementMaterial = replacementMaterial;
        }

        public ReplacementMaterialWrapper(IMaterial replacementMaterial, IMaterialTagWrapper materialTagWrapper)
            : this(materialTagWrapper.MaterialName, materialTagWrapper.MaterialUID, replacementMaterial, materialTagWrapper.MaterialType)
        {
            MaterialTagWrapper = materialTagWrapper;
        }

        public string OriginalName { get; private set; }

        public string OriginalUID { get; private set; }

        public Type MaterialType { get; private set; }

        public IMaterialTagWrapper MaterialTagWrapper { get; set; }

        public IMaterial ReplacementMaterial
        {
            get { return _replacementMaterial; }
            set
            {
                _replacementMaterial = value;
                OnPropertyChanged("ReplacementMaterial");
            }
        }

        public string ReplacementMaterialUid
        {
            get { return _replacementMaterial.UID; }
        }

        public string MaterialTypeDescription
        {
            get { return MaterialType.Name; }
        }
    }
}
