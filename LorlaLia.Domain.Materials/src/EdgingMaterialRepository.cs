/*
 * Keeps an edging material collection in step with storage, where the source loads or saves
 * materials at paths taken from the environment: one path for the application's materials and one
 * for the defaults. Saving first publishes MaterialsUpdatedEvent with true and then writes.
 * UpdateFromDefaults reads the defaults, adds those whose name is not yet present, and saves the
 * merged result through SaveMaterials.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using Microsoft.Practices.Prism.Events;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// EdgingMaterialRepository
    /// </summary>
    public class EdgingMaterialRepository : IEdgingMaterialRepository
    {
        #region Fields

        private readonly IEdgingMaterialRepositorySource edgingMaterialRepositorySource;
        private readonly IEventAggregator eventAggregator;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="edgingMaterialRepositorySource"></param>
        /// <param name="lorlaLiaEnvironment"></param>
        /// <param name="eventAggregator"></param>
        public EdgingMaterialRepository(IEdgingMaterialRepositorySource edgingMaterialRepositorySource, ILorlaLiaEnvironment lorlaLiaEnvironment, IEventAggregator eventAggregator)
        {
            this.edgingMaterialRepositorySource = edgingMaterialRepositorySource;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.eventAggregator = eventAggregator;
        }
        #endregion

        #region IEdgingMaterialRepository Members

        /// <summary>
        /// Save materials information
        /// </summary>
        /// <param name="edgingMaterials"></param>
        public void SaveMaterials(IMaterials<IEdgingMaterial> edgingMaterials)
        {
            // Subscribers are notified before the source writes the collection.
            eventAggregator.GetEvent<MaterialsUpdatedEvent>().Publish(true);
            edgingMaterialRepositorySource.Save(edgingMaterials, lorlaLiaEnvironment.ApplicationEdgingMaterialPath);
        }

        /// <summary>
        /// Load materials information
        /// </summary>
        /// <param name="edgingMaterials"></param>
        public void LoadMaterials(IMaterials<IEdgingMaterial> edgingMaterials)
        {
            // Clearing first makes the collection hold exactly what was loaded; with
            // EdgingMaterials, adding a UID that is already present would throw.
            edgingMaterials.Clear();
            IEnumerable<IEdgingMaterial> mats = edgingMaterialRepositorySource.Load(lorlaLiaEnvironment.ApplicationEdgingMaterialPath);
            foreach (IEdgingMaterial mat in mats)
            {
                edgingMaterials.Add(mat);
            }

        }

        /// <summary>
        /// Update all materials information from default materials
        /// </summary>
        /// <param name="edgingMaterials"></param>
        public void UpdateFromDefaults(IMaterials<IEdgingMaterial> edgingMaterials)
        {
            // Matching is by exact, case-sensitive name, so existing materials are never replaced:
            // with Oak and Pine held and defaults Oak and Maple, only Maple is added.
            IEnumerable<IEdgingMaterial> defaultMaterials = edgingMaterialRepositorySource.Load(lorlaLiaEnvironment.DefaultEdgingMaterialPath);
            foreach (IEdgingMaterial defaultMat in defaultMaterials)
            {
                // Add all new materials (based on name)
                if (edgingMaterials.All(c => c.Name != defaultMat.Name))
                    edgingMaterials.Add(defaultMat);
            }

            // Persists the merged collection, which also raises the update event.
            SaveMaterials(edgingMaterials);
        }
        #endregion
    }
}
