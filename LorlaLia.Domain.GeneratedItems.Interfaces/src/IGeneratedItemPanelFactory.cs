/*
 * Adds a panel Create overload that takes every panel detail in one call: panel and four edge
 * materials by UID, finished and pre-edging sizes, quantity, source UIDs, notes, name, rotation
 * rule, and hole and groove texts for each side.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemPanelFactory : IGeneratedItemFactory
    {
        /// <summary>
        /// Parameters follow exactly the order of IGeneratedPanelItem.SetMaterialDetails. Height
        /// comes before width, and many neighbouring parameters share a type (strings for UIDs,
        /// holes and grooves, doubles for sizes), so swapped arguments still compile.
        /// </summary>
        IGeneratedItem Create(string materialUID, string edgeLength1MaterialUID, string edgeLength2MaterialUID, string edgeWidth1MaterialUID, string edgeWidth2MaterialUID,
            double height, double width, double heightBeforeEdging, double widthBeforeEdging, int quantity, string jobInputItemUID, string notes, string name,
            CanRotateOptions rotateOptions, string holesWidth1, string holesWidth2,
            string holesLength1, string holesLength2,
            string GroovingWidth1, string GroovingWidth2, string GroovingLength1, string GroovingLength2,
            string rootParentUID);
    }
}
