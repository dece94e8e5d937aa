/*
 * Builds hardware items wired to one shared hardware material list and select-material
 * placeholder, giving new items a fresh UID from the UID factory. Blank items are the base for the
 * other create methods, which then set the material and details through the item's notifying
 * setters. Copies are made with AutoMapper and either keep the original UID or get a new one.
 */
using AutoMapper;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.GeneratedItems {

    public class GeneratedItemHardwareFactory : IGeneratedItemHardwareFactory {
        #region Members ----------------------------------------------------------------------------------

        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly ISelectMaterial _selectMaterial;
        private readonly IUIDFactory _uidFactory;
        #endregion
        
        #region Property Methods -------------------------------------------------------------------------

        public GeneratedItemHardwareFactory(IMaterials<IHardwareMaterial> hardwareMaterials, ISelectMaterial selectMaterial, IUIDFactory uidFactory) {
            _hardwareMaterials = hardwareMaterials;
            _selectMaterial = selectMaterial;
            _uidFactory = uidFactory;
        }

        #endregion
        
        #region Methods ----------------------------------------------------------------------------------

        public IGeneratedItem CopyExisting(IGeneratedItem original) {
            // Because Mapper is static, Reset clears every map configured through it. The map is
            // then rebuilt on each call, so the copy is constructed with this factory's material
            // list and placeholder before AutoMapper copies the properties across. The cast throws
            // InvalidCastException if the original is not a hardware item.
            Mapper.Reset();
            Mapper.CreateMap<IGeneratedHardwareItem, IGeneratedHardwareItem>()
                .ConstructUsing((ResolutionContext context) => new GeneratedHardwareItem(_hardwareMaterials, _selectMaterial));
            var copyExisting = Mapper.Map<IGeneratedHardwareItem,IGeneratedHardwareItem>((IGeneratedHardwareItem) original);
            return copyExisting;
        }
     
        /// <summary>
        /// The item starts on the placeholder material with a quantity of 0.
        /// </summary>
        public IGeneratedItem CreateBlank() {
            var generatedItem = new GeneratedHardwareItem(_hardwareMaterials, _selectMaterial) {
                UID = _uidFactory.Create()
            };
                        
            return generatedItem;
        }

        public IGeneratedItem Create(IMaterial material) {
            var generatedMaterialItem = CreateBlank();
            generatedMaterialItem.MaterialUID = material.UID;
            return generatedMaterialItem;
        }

        /// <summary>
        /// Name, material and quantity raise their notices as they are set; notes stay empty.
        /// </summary>
        public IGeneratedItem Create(string materialUID, string name, int quantity, string jobInputItemUID, string rootParentUID) {
            var generatedMaterialItem = (IGeneratedHardwareItem)CreateBlank();
            generatedMaterialItem.Name = name;
            generatedMaterialItem.MaterialUID = materialUID;
            generatedMaterialItem.Quantity = quantity;
            generatedMaterialItem.JobInputItemUID = jobInputItemUID;
            generatedMaterialItem.RootParentUID = rootParentUID;
            return generatedMaterialItem;
        }

        /// <summary>
        /// Produces a copy with the original's fields but its own UID, so the two items can be told
        /// apart.
        /// </summary>
        public IGeneratedItem CreateNewItemOffExisting(IGeneratedItem original) {
            var newItem = CopyExisting(original);
            newItem.UID = _uidFactory.Create();
            return newItem;
        }

#endregion
    }
}
