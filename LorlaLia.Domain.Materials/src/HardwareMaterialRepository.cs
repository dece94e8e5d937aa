using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// Moves the hardware catalogue between the collection and its file, as the sheet and edging
    /// repositories do: saving publishes MaterialsUpdatedEvent first, loading replaces the
    /// collection's contents, and defaults are merged in by name.
    /// </summary>
    public class HardwareMaterialRepository : IHardwareMaterialRepository
    {
        private readonly IHardwareMaterialRepositorySource _hardwareMaterialRepositorySource;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IEventAggregator _eventAggregator;

        public HardwareMaterialRepository(IHardwareMaterialRepositorySource hardwareMaterialRepositorySource,
                                          ILorlaLiaEnvironment lorlaLiaEnvironment, IEventAggregator eventAggregator)
        {
            _hardwareMaterialRepositorySource = hardwareMaterialRepositorySource;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _eventAggregator = eventAggregator;
        }

        public void SaveMaterials(IMaterials<IHardwareMaterial> hardwareMaterials)
        {
            _eventAggregator.GetEvent<MaterialsUpdatedEvent>().Publish(true);
            _hardwareMaterialRepositorySource.Save(hardwareMaterials, _lorlaLiaEnvironment.ApplicationHardwareMaterialPath);
        }

        public void LoadMaterials(IMaterials<IHardwareMaterial> hardwareMaterials)
        {
            hardwareMaterials.Clear();

            IEnumerable<IHardwareMaterial> newMaterials = _hardwareMaterialRepositorySource.Load(_lorlaLiaEnvironment.ApplicationHardwareMaterialPath);

            foreach (IHardwareMaterial newMaterial in newMaterials)
            {
                hardwareMaterials.Add(newMaterial);
            }
        }

        public void UpdateFromDefaults(IMaterials<IHardwareMaterial> hardwareMaterials)
        {
            var defaultMaterials = _hardwareMaterialRepositorySource.Load(_lorlaLiaEnvironment.DefaultHardwareMaterialPath);

            foreach (IHardwareMaterial defaultMaterial in defaultMaterials)
            {
                if (hardwareMaterials.All(c => c.Name != defaultMaterial.Name))
                {
                    hardwareMaterials.Add(defaultMaterial);
                }
            }
            SaveMaterials(hardwareMaterials);
        }
    }
}
