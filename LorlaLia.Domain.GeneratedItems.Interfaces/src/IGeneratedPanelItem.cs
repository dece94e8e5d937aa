/*
 * Describes a cut panel: finished and pre-edging sizes, hole and groove texts for each side, a
 * rotation rule, and an edging material for each of its four edges. Each edge's material is held
 * as a settable UID, a read-only resolved material and a fallback name. SetMaterialDetails fills
 * all of this in one call, with the same parameter order as the panel factory's Create.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedPanelItem : IGeneratedItem
    {
        double Width { set; get; }
        double Height { set; get; }
        double WidthBeforeEdging { set; get; }
        double HeightBeforeEdging { set; get; }
        /// <summary>
        /// Holes and grooves are free text, one per side: two width sides and two length sides.
        /// </summary>
        string HolesWidth1 { get; set; }
        string HolesWidth2 { get; set; }
        string HolesLength1 { get; set; }
        string HolesLength2 { get; set; }
        string GroovingWidth1 { get; set; }
        string GroovingWidth2 { get; set; }
        string GroovingLength1 { get; set; }
        string GroovingLength2 { get; set; }

        /// <summary>
        /// The rotation rule uses CanRotateOptions from LorlaLia.Optimize.Interfaces, the
        /// optimisation side.
        /// </summary>
        CanRotateOptions CanRotate { set; get; }
       
        /// <summary>
        /// The resolved edge materials cannot be set here; change the matching ...MaterialUid
        /// property instead.
        /// </summary>
        IEdgingMaterial EdgeWidth1Material { get; }
        IEdgingMaterial EdgeWidth2Material { get; }
        IEdgingMaterial EdgeLength1Material { get; }
        IEdgingMaterial EdgeLength2Material { get; }
        string EdgeWidth1MaterialUid { set; get; }
        string EdgeWidth2MaterialUid { set; get; }
        string EdgeLength1MaterialUid { set; get; }
        string EdgeLength2MaterialUid { set; get; }

        /// <summary>
        /// Per-edge fallback names run parallel to the shared MaterialNameFallBack used for the
        /// panel material.
        /// </summary>
        string EdgeLength1MaterialNameFallBack { get; set; }
        string EdgeLength2MaterialNameFallBack { get; set; }
        string EdgeWidth1MaterialNameFallBack { get; set; }
        string EdgeWidth2MaterialNameFallBack { get; set; }
      

        /// <summary>
        /// Height precedes width, and strings and doubles of the same kind sit side by side, so
        /// argument mistakes are not caught when compiling.
        /// </summary>
        void SetMaterialDetails(string materialUID, string edgeLength1MaterialUID, string edgeLength2MaterialUID, string edgeWidth1MaterialUID,
            string edgeWidth2MaterialUID, double height, double width, double heightBeforeEdging,
            double widthBeforeEdging, int quantity, string jobInputItemUID, string notes, string name, CanRotateOptions rotateOptions,
            string holesWidth1, string holesWidth2,
            string holesLength1, string holesLength2,
            string GroovingWidth1, string GroovingWidth2, string GroovingLength1, string GroovingLength2,
            string rootParentUID);
        bool IncludeEdgingThickness { set; get; }
    }
}
