/*
 * Keeps the application's sheet material list in step with a storage source that is addressed by
 * paths supplied by the environment. Saving announces MaterialsUpdatedEvent and then writes the
 * list, and loading replaces the list's contents. Merging adds default materials whose name is not
 * already in the list and then saves.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Domain.Materials
{
	public class SheetMaterialRepository : ISheetMaterialRepository
	{
		private readonly ISheetMaterialRepositorySource _sheetMaterialRepositorySource;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IEventAggregator _eventAggregator;

        public SheetMaterialRepository(ISheetMaterialRepositorySource sheetMaterialRepositorySource, ILorlaLiaEnvironment lorlaLiaEnvironment, IEventAggregator eventAggregator)
		{
			_sheetMaterialRepositorySource = sheetMaterialRepositorySource;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _eventAggregator = eventAggregator;
		}

        public void SaveMaterials(IMaterials<ISheetMaterial> sheetMaterials)
		{
            // The event is published before Save runs, so subscribers are notified even if the
            // write then fails.
            _eventAggregator.GetEvent<MaterialsUpdatedEvent>().Publish(true);
            _sheetMaterialRepositorySource.Save(sheetMaterials, _lorlaLiaEnvironment.ApplicationSheetMaterialPath);
		}

        public void LoadMaterials(IMaterials<ISheetMaterial> sheetMaterials)
		{
		    // Clearing first means the list ends up holding only what the source returns, and it
		    // is left empty if that result is empty.
		    sheetMaterials.Clear();

            IEnumerable<ISheetMaterial> loadedSheetMaterial = _sheetMaterialRepositorySource.Load(_lorlaLiaEnvironment.ApplicationSheetMaterialPath);
            foreach (var material in loadedSheetMaterial)
		    {
		        sheetMaterials.Add(material);
		    }
		}

        public void UpdateFromDefaults(IMaterials<ISheetMaterial> sheetMaterials)
        {
            var defaultMaterial = _sheetMaterialRepositorySource.Load(_lorlaLiaEnvironment.DefaultSheetMaterialPath);
            foreach (var material in defaultMaterial)
            {
                // Matching is by Name alone, so with existing {A, B} and defaults {B, C} only C is
                // added, and existing entries are never overwritten.
                if (sheetMaterials.All(x => x.Name != material.Name))
                {
                    sheetMaterials.Add(material);
                }
            }
            // Saving here also publishes MaterialsUpdatedEvent, even when no defaults were added.
            SaveMaterials(sheetMaterials);
        }
	}
}
