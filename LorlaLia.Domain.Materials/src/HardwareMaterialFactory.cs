using System.Collections.Generic;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// Creates hardware materials, each with a new UID, and copies existing ones the way the sheet
    /// and edging factories do.
    /// </summary>
    public class HardwareMaterialFactory : IMaterialFactory<IHardwareMaterial>
    {
        private readonly IUIDFactory _uidFactory;
        private readonly IUniqueMaterialNameGenerator<IHardwareMaterial> _uniqueMaterialNameGenerator;

        public HardwareMaterialFactory(IUIDFactory uidFactory, IUniqueMaterialNameGenerator<IHardwareMaterial> uniqueMaterialNameGenerator)
        {
            _uidFactory = uidFactory;
            _uniqueMaterialNameGenerator = uniqueMaterialNameGenerator;
        }

        /// <summary>
        /// The copy keeps the original's UID.
        /// </summary>
        public IHardwareMaterial CopyExisting(IHardwareMaterial original)
        {
            Mapper.Reset();
            Mapper.CreateMap<IHardwareMaterial, IHardwareMaterial>().ConstructUsing((ResolutionContext x) => new HardwareMaterial());
            return Mapper.Map<IHardwareMaterial, IHardwareMaterial>(original);
        }

        public IHardwareMaterial CreateNewBasedOffExisting(IHardwareMaterial original)
        {
            IHardwareMaterial material = CopyExisting(original);
            material.UID = _uidFactory.Create();
            return material;
        }

        public IHardwareMaterial CreateNewBasedOffExistingWithUniqueName(IHardwareMaterial original, IEnumerable<IHardwareMaterial> materials)
        {
            IHardwareMaterial material = CreateNewBasedOffExisting(original);
            material.Name = _uniqueMaterialNameGenerator.GenerateUniqueName(original.Name, materials);
            return material;
        }

        public IHardwareMaterial Create()
        {
            return new HardwareMaterial { UID = _uidFactory.Create() };
        }
    }
}
