/*
 * Builds edging items that share this factory's material collection, placeholder selection and
 * measurement converter, giving each new item an identifier from the UID factory. The fuller
 * Create overload builds on Create(material), which builds on CreateBlank, and then overwrites
 * fields. Copies are made through AutoMapper's static mapper, which is reconfigured on every call;
 * CreateNewItemOffExisting then gives the copy a fresh identifier.
 */
using AutoMapper;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Domain.GeneratedItems
{
    public class GeneratedItemEdgingFactory : IGeneratedItemEdgingFactory
    {
        private readonly IUIDFactory _UIDFactory;
        private readonly ISelectMaterial _selectEdgingMaterial;
        private readonly IMaterials<IEdgingMaterial> _materials;
        private readonly IConvertMeasurementToText _convert;

        public GeneratedItemEdgingFactory(IMaterials<IEdgingMaterial> edgingMaterials, ISelectMaterial selectMaterial, IConvertMeasurementToText convertMeasurementToText, IUIDFactory uidFactory)
        {
            _UIDFactory = uidFactory;
            _materials = edgingMaterials;
            _selectEdgingMaterial = selectMaterial;
            _convert = convertMeasurementToText;
        }

        public IGeneratedItem CopyExisting(IGeneratedItem original)
        {
            // The static map configuration is cleared and rebuilt on each call; ConstructUsing
            // routes construction through the item's constructor so the copy gets its
            // dependencies.
            Mapper.Reset();
            Mapper.CreateMap<IGeneratedEdgingItem, IGeneratedEdgingItem>().ConstructUsing((ResolutionContext context) => new GeneratedEdgingItem(_materials, _selectEdgingMaterial, _convert));
            // The cast throws InvalidCastException unless original is an IGeneratedEdgingItem.
            var copy = Mapper.Map<IGeneratedEdgingItem, IGeneratedEdgingItem>((IGeneratedEdgingItem)original);
            return copy;
        }

        public IGeneratedItem Create(IMaterial material)
        {
            IGeneratedItem generatedItem = CreateBlank();
            // Setting MaterialUID also refreshes the fallback name and raises IsValid on the new
            // item.
            generatedItem.MaterialUID = material.UID;
            return generatedItem;
        }

        public IGeneratedItem Create(IMaterial material, double length, string name, int quantity, string rootParentUID)
        {
            // The cast holds because Create(material) always returns the GeneratedEdgingItem built
            // in CreateBlank.
            var edgingItem = (GeneratedEdgingItem)Create(material);
            edgingItem.Length = length;
            edgingItem.Name = name;
            edgingItem.Quantity = quantity;
            // This repeats the value Create(material) already set, so the setter returns early.
            edgingItem.MaterialUID = material.UID;
            edgingItem.RootParentUID = rootParentUID;
            return edgingItem;
        }

        public IGeneratedItem CreateBlank()
        {
            // The object initializer assigns UID after the constructor has run, so every blank
            // item gets a fresh identifier.
            var item = new GeneratedEdgingItem(_materials, _selectEdgingMaterial, _convert) { UID = _UIDFactory.Create() };
            return item;
        }

        public IGeneratedItem CreateNewItemOffExisting(IGeneratedItem original)
        {
            IGeneratedItem copy = CopyExisting(original);
            // Replaces the identifier carried over from the original, so the copy is a distinct
            // item.
            copy.UID = _UIDFactory.Create();
            return copy;
        }
    }
}
