/*
 * Copies display layout settings from one XML container into an injected ISettingsDisplay object:
 * a view orientation, the list column widths, and the library panel's width and visibility. Each
 * property is read by name through IContainerElementParser and assigned straight away, so the
 * settings object is mutated in place and the loader keeps nothing itself. Load can be repeated,
 * and each call overwrites every listed property.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsDisplayRepositoryLoader : IElementSettingsDisplayRepositoryLoader
    {
        /// <summary>
        /// Target settings object shared with whoever injected it; Load writes into it rather than
        /// returning values.
        /// </summary>
        private readonly ISettingsDisplay _settingsDisplayDisplay;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsDisplayRepositoryLoader(ISettingsDisplay settingsDisplayDisplay, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsDisplayDisplay = settingsDisplayDisplay;
        }

        public void Load(XContainer xmlItem)
        {
            // Throwing here, before the first assignment, keeps a null container from leaving the
            // settings half-written.
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            // The int literal 0 makes orientation an integer read, unlike the double widths below.
            _settingsDisplayDisplay.LayoutViewOrientation = _containerElementParser.GetValue(xmlItem, "LayoutViewOrientation", 0);
            // The d suffix makes each width literal a double, so the double form of GetValue is
            // used. Writing 120 without it would pass an int and make this an int read.
            _settingsDisplayDisplay.ResourceListViewUnitsColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewUnitsColumnWidth", 120d);
            _settingsDisplayDisplay.ResourceListViewLinePriceColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewLinePriceColumnWidth", 120d);
            _settingsDisplayDisplay.ResourceListViewResourceNameColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewResourceNameColumnWidth", 120d);
            _settingsDisplayDisplay.ResourceListViewUnitDescriptionColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewUnitDescriptionColumnWidth", 120d);
            _settingsDisplayDisplay.PieceListViewLayoutColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewLayoutColumnWidth", 120d);
            _settingsDisplayDisplay.PieceListViewNameColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewNameColumnWidth", 120d);
            // The column literals vary. Symbol and quantity get 50; dimensions, rotation, holes
            // and grooving get 100; notes and report tags get 150; the rest get 120.
            _settingsDisplayDisplay.PieceListViewSymbolColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewSymbolColumnWidth", 50d);
            _settingsDisplayDisplay.PieceListViewDimensionsColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewDimensionsColumnWidth", 100d);
            _settingsDisplayDisplay.PieceListViewQuantityColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewQuantityColumnWidth", 50d);
            _settingsDisplayDisplay.PieceListViewMaterialColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewMaterialColumnWidth", 120d);
            _settingsDisplayDisplay.PieceListViewRotationColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewRotationColumnWidth", 100d);
            _settingsDisplayDisplay.PieceListViewHolesColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewHolesColumnWidth", 100d);
            _settingsDisplayDisplay.PieceListViewGroovingColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewGroovingColumnWidth", 100d);
            _settingsDisplayDisplay.PieceListViewEdgingColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewEdgingColumnWidth", 120d);
            _settingsDisplayDisplay.PieceListViewNotesColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewNotesColumnWidth", 150d);
            _settingsDisplayDisplay.PieceListViewReportTagsColumnWidth = _containerElementParser.GetValue(xmlItem, "PieceListViewReportTagsColumnWidth", 150d);
            // The resource list's cost and profit columns are read here, after the piece columns.
            // The order has no effect because each line writes a separate property.
            _settingsDisplayDisplay.ResourceListViewCostPerUnitColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewCostPerUnitColumnWidth", 100d);
            _settingsDisplayDisplay.ResourceListViewLineCostColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewLineCostColumnWidth", 100d);
            _settingsDisplayDisplay.ResourceListViewLineProfitColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewLineProfitColumnWidth", 100d);
            _settingsDisplayDisplay.ResourceListViewProfitPerUnitColumnWidth = _containerElementParser.GetValue(xmlItem, "ResourceListViewProfitPerUnitColumnWidth", 100d);
            // 200.0 is also a double literal, the same type as the d-suffixed widths.
            _settingsDisplayDisplay.LibraryWidth = _containerElementParser.GetValue(xmlItem, "LibraryWidth", 200.0);
            // A bool literal selects a boolean read for the library visibility flag.
            _settingsDisplayDisplay.IsLibraryVisible = _containerElementParser.GetValue(xmlItem, "IsLibraryVisible", true);
        }
    }
}
