/*
 * Moves the sheet catalogue between an in-memory collection and storage through the repository
 * source. The working list uses the application path, and the defaults use a separate path. Saving
 * publishes MaterialsUpdatedEvent with true through Prism's event aggregator and then writes.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Domain.Materials
{
    public class SheetMaterialRepository : ISheetMaterialRepository
    {

        private readonly ISheetMaterialRepositorySource _sheetMaterialRepositorySource;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IEventAggregator _eventAggregator;
        public SheetMaterialRepository(ISheetMaterialRepositorySource sheetMaterialRepositorySource,
                                        ILorlaLiaEnvironment lorlaLiaEnvironment, IEventAggregator eventAggregator)
        {
            _sheetMaterialRepositorySource = sheetMaterialRepositorySource;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _eventAggregator = eventAggregator;
        }

        public void SaveMaterials(IMaterials<ISheetMaterial> sheetMaterials)
        {
            // Subscribers are notified before the write, so the event has already gone out if Save
            // then throws.
            _eventAggregator.GetEvent<MaterialsUpdatedEvent>().Publish(true);
            _sheetMaterialRepositorySource.Save(sheetMaterials, _lorlaLiaEnvironment.ApplicationSheetMaterialPath);
        }

        public void LoadMaterials(IMaterials<ISheetMaterial> sheetMaterials)
        {
            // Clearing first means the collection ends up holding only what the source returned;
            // with SheetMaterials, two loaded entries sharing a UID make Add throw partway
            // through.
            sheetMaterials.Clear();

            IEnumerable<ISheetMaterial> newMaterials = _sheetMaterialRepositorySource.Load(_lorlaLiaEnvironment.ApplicationSheetMaterialPath);

            foreach (ISheetMaterial newMaterial in newMaterials)
            {
                sheetMaterials.Add(newMaterial);
            }
        }


        public void UpdateFromDefaults(IMaterials<ISheetMaterial> sheetMaterials)
        {
            var defaultMaterials = _sheetMaterialRepositorySource.Load(_lorlaLiaEnvironment.DefaultSheetMaterialPath);

            foreach (ISheetMaterial defaultMaterial in defaultMaterials)
            {
                // Defaults are matched by name with case-sensitive comparison, not by UID. A
                // default named Birch Ply is skipped when the list already has Birch Ply, but is
                // added beside birch ply.
                if (sheetMaterials.All(c=>c.Name != defaultMaterial.Name))
                {
                    sheetMaterials.Add(defaultMaterial);
                }
            }
            // Saves even when nothing was added, which also raises the update event.
            SaveMaterials(sheetMaterials);
        }

    }
}
