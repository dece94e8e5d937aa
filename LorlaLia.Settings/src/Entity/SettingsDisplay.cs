/*
 * Holds display state for the layout view, two list views and the library panel as plain
 * read-write properties behind ISettingsDisplay, with no logic of its own.
 */
namespace LorlaLia.Settings.Entity
{
    using LorlaLia.Settings.Interfaces;

    public class SettingsDisplay : ISettingsDisplay
    {
        /// <summary>
        /// Assigns nothing, so a new instance starts with every width and LayoutViewOrientation at
        /// 0 and both bool properties false until a caller sets them.
        /// </summary>
        public SettingsDisplay()
        {
        }

        /// <summary>
        /// Stored as a raw int, with no range check and no meaning given to its values in this
        /// class.
        /// </summary>
        public int LayoutViewOrientation { get; set; }

        public bool LayoutViewFlipped { get; set; }

        /// <summary>
        /// Each column width is a separate double that is never checked here, so zero or negative
        /// values are stored unchanged.
        /// </summary>
        public double ResourceListViewUnitsColumnWidth { get; set; }

        public double ResourceListViewLinePriceColumnWidth { get; set; }

        public double ResourceListViewResourceNameColumnWidth { get; set; }

        public double ResourceListViewUnitDescriptionColumnWidth { get; set; }

        public double PieceListViewSymbolColumnWidth { get; set; }

        public double PieceListViewNameColumnWidth { get; set; }

        public double PieceListViewLayoutColumnWidth { get; set; }

        public double PieceListViewDimensionsColumnWidth { get; set; }

        public double PieceListViewQuantityColumnWidth { get; set; }

        public double PieceListViewMaterialColumnWidth { get; set; }

        public double PieceListViewRotationColumnWidth { get; set; }

        public double PieceListViewHolesColumnWidth { get; set; }

        public double PieceListViewGroovingColumnWidth { get; set; }

        public double PieceListViewEdgingColumnWidth { get; set; }

        public double PieceListViewNotesColumnWidth { get; set; }

        public double PieceListViewReportTagsColumnWidth { get; set; }

        public double ResourceListViewCostPerUnitColumnWidth { get; set; }

        public double ResourceListViewProfitPerUnitColumnWidth { get; set; }

        public double ResourceListViewLineCostColumnWidth { get; set; }

        public double ResourceListViewLineProfitColumnWidth { get; set; }

        /// <summary>
        /// Setting IsLibraryVisible does not change this value, so a hidden library keeps its last
        /// width.
        /// </summary>
        public double LibraryWidth { get; set; }

        public bool IsLibraryVisible { get; set; }
    }
}
