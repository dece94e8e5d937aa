using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;

namespace LorlaLia.Metrics
{
    /// <summary>
    /// Reports how many sheet, edging and hardware materials the library holds.
    /// </summary>
    public class MaterialsTracker : IMaterialsTracker
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly ILorlaLiaAnalytics _analytics;

        public MaterialsTracker(IMaterials<ISheetMaterial> sheetMaterials, IMaterials<IEdgingMaterial> edgingMaterials,
            IMaterials<IHardwareMaterial> hardwareMaterials, ILorlaLiaAnalytics analytics)
        {
            _sheetMaterials = sheetMaterials;
            _edgingMaterials = edgingMaterials;
            _hardwareMaterials = hardwareMaterials;
            _analytics = analytics;
        }

        public void Track()
        {
            _analytics.TrackEvent("SheetMaterials", _sheetMaterials.Count);
            _analytics.TrackEvent("EdgingMaterials", _edgingMaterials.Count);
            _analytics.TrackEvent("HardwareMaterials", _hardwareMaterials.Count);
        }
    }
}
