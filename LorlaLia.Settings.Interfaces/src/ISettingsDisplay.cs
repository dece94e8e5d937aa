/*
 * Remembers the layout view's orientation and flip state, the column widths of the resource and
 * piece list views, and the width and visibility of the library pane.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsDisplay
   {
        /// <summary>
        /// Orientation is stored as an int code, and this contract names none of its values.
        /// </summary>
        int LayoutViewOrientation { get; set; }
        bool LayoutViewFlipped { get; set; }
        /// <summary>
        /// Column widths are doubles. The resource list widths are split: name, units, price and
        /// description are here, and cost and profit widths are declared after the piece list.
        /// </summary>
        double ResourceListViewUnitsColumnWidth { get; set; }
        double ResourceListViewLinePriceColumnWidth { get; set; }
        double ResourceListViewResourceNameColumnWidth { get; set; }
        double ResourceListViewUnitDescriptionColumnWidth { get; set; }
        /// <summary>
        /// One width for each piece list column, from symbol through report tags.
        /// </summary>
        double PieceListViewSymbolColumnWidth { get; set; }
        double PieceListViewNameColumnWidth { get; set; }
        double PieceListViewLayoutColumnWidth { get; set; }
        double PieceListViewDimensionsColumnWidth { get; set; }
        double PieceListViewQuantityColumnWidth { get; set; }
        double PieceListViewMaterialColumnWidth { get; set; }
        double PieceListViewRotationColumnWidth { get; set; }
        double PieceListViewHolesColumnWidth { get; set; }
        double PieceListViewGroovingColumnWidth { get; set; }
        double PieceListViewEdgingColumnWidth { get; set; }
        double PieceListViewNotesColumnWidth { get; set; }
        double PieceListViewReportTagsColumnWidth { get; set; }
        /// <summary>
        /// These four cost and profit widths belong with the resource list columns declared above.
        /// </summary>
        double ResourceListViewCostPerUnitColumnWidth { get; set; }
        double ResourceListViewProfitPerUnitColumnWidth { get; set; }
        double ResourceListViewLineCostColumnWidth { get; set; }
        double ResourceListViewLineProfitColumnWidth { get; set; }
        /// <summary>
        /// The library pane width is kept separately from its visibility flag, so hiding the pane
        /// does not lose the width.
        /// </summary>
        double LibraryWidth { get; set; }
        bool IsLibraryVisible { get; set; }
    }
}
