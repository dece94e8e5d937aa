/*
 * Captures the view layout state held by an ISettingsDisplay as a list of XElements: the
 * orientation, the library panel width and visibility, and the column widths of the resource and
 * piece list views. The constructor stores the settings object and CreateElements reads it on each
 * call, so the output shows the widths at the time of the call. Unlike several sibling converters,
 * the class implements only ISettingsDisplayToXElement and not ISettingsWrapperToXElement.
 */
namespace LorlaLia.Settings.Xml
{
    #region Using

    using System.Collections.Generic;
    using System.Xml.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;

    #endregion

    public class SettingsDisplayToXElement : ISettingsDisplayToXElement
    {
        #region Fields

        /// <summary>
        /// Supplies every value written. There is no null check, so a null instance fails on the
        /// first read in CreateElements.
        /// </summary>
        private readonly ISettingsDisplay _settingsDisplay;

        #endregion

        #region Constructors and Destructors

        public SettingsDisplayToXElement(ISettingsDisplay settingsDisplay)
        {
            _settingsDisplay = settingsDisplay;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Element order follows the initializer, not any grouping. The resource list view widths
        /// are split: the line profit, profit per unit, cost per unit and line cost widths come
        /// after the piece list view columns and the library settings. Each element name equals its
        /// property name, so a new width property is written only once an entry for it is added
        /// here.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // Non-string values are converted by LINQ to XML with XML formatting, not the current
            // culture, so a width of 120.5 is written as 120.5 even on a machine that uses a comma
            // as the decimal separator. Null values give empty elements.
            var list = new List<XElement>
                           {
                               new XElement("LayoutViewOrientation", _settingsDisplay.LayoutViewOrientation),
                                new XElement("ResourceListViewUnitsColumnWidth", _settingsDisplay.ResourceListViewUnitsColumnWidth),
                                new XElement("ResourceListViewLinePriceColumnWidth", _settingsDisplay.ResourceListViewLinePriceColumnWidth),
                                   new XElement("ResourceListViewResourceNameColumnWidth", _settingsDisplay.ResourceListViewResourceNameColumnWidth),
                                   new XElement("ResourceListViewUnitDescriptionColumnWidth", _settingsDisplay.ResourceListViewUnitDescriptionColumnWidth),
                                   new XElement("PieceListViewNameColumnWidth", _settingsDisplay.PieceListViewNameColumnWidth),
                                   new XElement("PieceListViewLayoutColumnWidth", _settingsDisplay.PieceListViewLayoutColumnWidth),
                                   new XElement("PieceListViewSymbolColumnWidth", _settingsDisplay.PieceListViewSymbolColumnWidth),
                                   new XElement("PieceListViewDimensionsColumnWidth", _settingsDisplay.PieceListViewDimensionsColumnWidth),
                                   new XElement("PieceListViewQuantityColumnWidth", _settingsDisplay.PieceListViewQuantityColumnWidth),
                                   new XElement("PieceListViewMaterialColumnWidth", _settingsDisplay.PieceListViewMaterialColumnWidth),
                                   new XElement("PieceListViewRotationColumnWidth", _settingsDisplay.PieceListViewRotationColumnWidth),
                                   new XElement("PieceListViewHolesColumnWidth", _settingsDisplay.PieceListViewHolesColumnWidth),
                                   new XElement("PieceListViewGroovingColumnWidth", _settingsDisplay.PieceListViewGroovingColumnWidth),
                                   new XElement("PieceListViewEdgingColumnWidth", _settingsDisplay.PieceListViewEdgingColumnWidth),
                                   new XElement("PieceListViewNotesColumnWidth", _settingsDisplay.PieceListViewNotesColumnWidth),
                                   new XElement("PieceListViewReportTagsColumnWidth", _settingsDisplay.PieceListViewReportTagsColumnWidth),
                                new XElement("ResourceListViewLineProfitColumnWidth", _settingsDisplay.ResourceListViewLineProfitColumnWidth),
                                new XElement("LibraryWidth", _settingsDisplay.LibraryWidth),
                                new XElement("IsLibraryVisible", _settingsDisplay.IsLibraryVisible),
                                new XElement("ResourceListViewProfitPerUnitColumnWidth", _settingsDisplay.ResourceListViewProfitPerUnitColumnWidth),
                                new XElement("ResourceListViewCostPerUnitColumnWidth", _settingsDisplay.ResourceListViewCostPerUnitColumnWidth),
                                new XElement("ResourceListViewLineCostColumnWidth", _settingsDisplay.ResourceListViewLineCostColumnWidth),

                            };

            // The list built above is returned, typed as IEnumerable<XElement>. Each call creates
            // new elements, so attaching them to one document does not change a later call's
            // result.
            return list;
        }

        #endregion
    }
}
