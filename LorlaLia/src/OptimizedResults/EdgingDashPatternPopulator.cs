/*
 * Rebuilds a legend collection that pairs material names with dash patterns, either for the whole
 * job or for the edging used on one sheet. Both methods clear the collection first and then add
 * one entry per UID, looking up each name in the edging materials store.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizedResults
{
    public class EdgingDashPatternPopulator
    {
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;

        public EdgingDashPatternPopulator(IMaterials<IEdgingMaterial> edgingMaterials)
        {
            _edgingMaterials = edgingMaterials;
        }

        public void PopulateEdgingLegendForJob(ObservableCollection<EdgingDashPatternViewModel> edgingLayout, IEdgingDashPatterns edgingDashPatterns)
        {
            edgingLayout.Clear();
            // Job legend entries follow the key order of the dash-pattern map.
            foreach (var edgingUID in edgingDashPatterns.Keys)
            {
                var edgingMaterialName = _edgingMaterials.GetMaterialNameByUID(edgingUID);
                if (edgingDashPatterns.Keys.All(c => c != edgingUID))
                    return;
                var pattern = edgingDashPatterns[edgingUID];
                edgingLayout.Add(new EdgingDashPatternViewModel(edgingMaterialName, pattern));
            }
        }

        public void PopulateEdgingLegendForUniqueLayout(IUniqueOptimizedSheet uniqueOptimizedSheet, ObservableCollection<EdgingDashPatternViewModel> edgingLayout, IEdgingDashPatterns edgingDashPatterns)
        {
            edgingLayout.Clear();
            // Entries follow the order of the sheet's UsedEdging. A UID with no pattern is skipped,
            // so the legend keeps every other entry.
            foreach (string edgingUID in uniqueOptimizedSheet.UsedEdging)
            {
                var edgingMaterialName = _edgingMaterials.GetMaterialNameByUID(edgingUID);
                if (edgingDashPatterns.Keys.All(c => c != edgingUID) )
                    continue;
                var pattern = edgingDashPatterns[edgingUID];
                edgingLayout.Add(new EdgingDashPatternViewModel(edgingMaterialName, pattern));
            }
        }
    }
}
