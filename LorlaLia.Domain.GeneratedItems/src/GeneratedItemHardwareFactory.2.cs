/*
 * Builds GeneratedHardwareItem instances wired to this factory's hardware material list and select
 * material, and gives each new item a fresh UID from the UID factory. Copies go through
 * AutoMapper, whose static configuration is reset and rebuilt on every call.
 * CreateNewItemOffExisting puts a new UID on top of such a copy.
 */
using AutoMapper;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.GeneratedItems
{
    public class GeneratedItemHardwareFactory : IGeneratedItemHardwareFactory, IGeneratedItemFactory
    {
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly ISelectMaterial _selectMaterial;
        private readonly IUIDFactory _uIdFactory;
        

        public GeneratedItemHardwareFactory(IMaterials<IHardwareMaterial> hardwareMaterials, ISelectMaterial selectMaterial, IUIDFactory uidFactory)
        {
            _hardwareMaterials = hardwareMaterials;
            _selectMaterial = selectMaterial;
            _uIdFactory = uidFactory;
        }

        public IGeneratedItem CopyExisting(IGeneratedItem original)
        {
            // Reset clears every map held by the static Mapper, not only this one, before the
            // hardware map is defined again.
            Mapper.Reset();
            Mapper.CreateMap<IGeneratedHardwareItem, IGeneratedHardwareItem>().ConstructUsing(
                (ResolutionContext x) => new GeneratedHardwareItem(_hardwareMaterials, _selectMaterial)
            );
            // The cast throws InvalidCastException if original is not a hardware item; mapped
            // values land on a new item built with this factory's dependencies.
            return Mapper.Map<IGeneratedHardwareItem, IGeneratedHardwareItem>((IGeneratedHardwareItem)original);
        }


        public IGeneratedItem CreateBlank()
        {
            var item = new GeneratedHardwareItem(_hardwareMaterials, _selectMaterial) { UID = _uIdFactory.Create() };
            return item;
        }

        /// <summary>
        /// The item starts with the select material's UID and is then switched to the given
        /// material's UID.
        /// </summary>
        public IGeneratedItem Create(IMaterial material)
        {
            var result = CreateBlank();
            result.MaterialUID = material.UID;
            return result;
        }

        public IGeneratedItem Create(string materialUID, string name, int quantity, string jobInputItemUID)
        {
            // CreateBlank returns the base interface, so the cast is needed to reach the hardware
            // item interface; a quantity of 0 passed in gives an item whose IsValid is false.
            var item = (IGeneratedHardwareItem)CreateBlank();
            item.Name = name;
            item.MaterialUID = materialUID;
            item.Quantity = quantity;
            item.JobInputItemUID = jobInputItemUID;
            return item;
        }

        public IGeneratedItem CreateNewItemOffExisting(IGeneratedItem original)
        {
            var newItem = CopyExisting(original) ;
            // Only the UID is replaced, so the new item keeps every other copied value, including
            // quantity and notes.
            newItem.UID = _uIdFactory.Create();
            return newItem;
        }
    }
}
