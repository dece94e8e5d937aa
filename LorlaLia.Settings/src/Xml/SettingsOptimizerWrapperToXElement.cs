/*
 * Writes the optimizer's cutting settings, such as blade width, trim on each sheet edge, grouping
 * switches and default groove and hole dimensions, into a list of 23 XML elements named by Tags
 * constants. The settings source comes in through the constructor and is read only when
 * CreateElements runs, and each call returns a new list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsOptimizerWrapperToXElement : ISettingsOptimizerWrapperToXElement
    {
        /// <summary>
        /// Read at export time rather than copied, so the output follows the settings' current
        /// values; a null reference fails only inside CreateElements.
        /// </summary>
        private readonly ISettingsOptimizer _settingsOptimizer;

        public SettingsOptimizerWrapperToXElement(ISettingsOptimizer settingsOptimizer)
        {
            _settingsOptimizer = settingsOptimizer;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // The two piece-symbol values are cast to int, so those elements hold a number rather
            // than the text their own type would give, such as an enum member's name; every other
            // value keeps XElement's default conversion. The WastePlacementType tag is filled from
            // the WastagePlacementType property, so a search by one name won't find the other.
            // Trim elements are written top, left and bottom, then ExcludeTrimFromCuttingPrice,
            // then right, and the output keeps that order.
            var settingsElements = new List<XElement>
                                   {
                                       new XElement(Tags.BladeWidth, _settingsOptimizer.BladeWidth),
                                       new XElement(Tags.OptimizationRandomSeed, _settingsOptimizer.OptimizationRandomSeed),
                                       new XElement(Tags.OptimizationType, _settingsOptimizer.OptimizationType),
                                       new XElement(Tags.GroupByEdging, _settingsOptimizer.GroupByEdging),
                                       new XElement(Tags.GroupByLabeling, _settingsOptimizer.GroupByLabeling),
                                       new XElement(Tags.GroupByHoles, _settingsOptimizer.GroupByHoles),
                                       new XElement(Tags.GroupByGrooving, _settingsOptimizer.GroupByGrooving),
                                       new XElement(Tags.GroupBySize, _settingsOptimizer.GroupBySize),
                                       new XElement(Tags.WastePlacementType, _settingsOptimizer.WastagePlacementType),
                                       new XElement(Tags.OptimizationNoStages, _settingsOptimizer.OptimizationNoStages),
                                       new XElement(Tags.OptimizationLevel, _settingsOptimizer.OptimizationLevel),
                                       new XElement(Tags.SheetTrimTop, _settingsOptimizer.SheetTrimTop),
                                       new XElement(Tags.SheetTrimLeft, _settingsOptimizer.SheetTrimLeft),
                                       new XElement(Tags.SheetTrimBottom, _settingsOptimizer.SheetTrimBottom),

                                       new XElement(Tags.ExcludeTrimFromCuttingPrice, _settingsOptimizer.ExcludeTrimFromCuttingPrice),
                                       new XElement(Tags.SheetTrimRight, _settingsOptimizer.SheetTrimRight),

                                       new XElement(Tags.DrawingScreenPieceSymbolOption, (int)_settingsOptimizer.DrawingScreenPieceSymbolOption),
                                       new XElement(Tags.DrawingPrintPieceSymbolOption, (int)_settingsOptimizer.DrawingPrintPieceSymbolOption),
                                       new XElement(Tags.DefaultGroovingDepth, _settingsOptimizer.DefaultGroovingDepth),
                                       new XElement(Tags.DefaultHoleDepth, _settingsOptimizer.DefaultHoleDepth),
                                       new XElement(Tags.DefaultHoleDiameter, _settingsOptimizer.DefaultHoleDiameter),
                                       new XElement(Tags.DefaultGroovingWidth, _settingsOptimizer.DefaultGroovingWidth),
                                       new XElement(Tags.DefaultGroovingOffset, _settingsOptimizer.DefaultGroovingOffset)
                                   };

            return settingsElements;
        }
    }
}
