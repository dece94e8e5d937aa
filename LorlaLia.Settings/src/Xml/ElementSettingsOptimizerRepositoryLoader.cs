/*
 * Fills an injected optimizer-settings object from one XML container: sheet trims, blade width,
 * grouping switches, staging and level, default groove and hole sizes, and piece-symbol options.
 * Load reads each value by element name through IContainerElementParser.GetValue, and the literal
 * type of each fallback (0L, 0.0, int, bool, string) selects the overload. Two values need extra
 * work: the optimization level goes through GetOptimisationLevel, and the symbol options are cast
 * from int to DrawingPieceSymbolOption.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Core.Interfaces;
using LorlaLia.Settings.Entity;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsOptimizerRepositoryLoader : IElementSettingsOptimizerRepositoryLoader
    {
        /// <summary>
        /// Written by Load and never read back by this class.
        /// </summary>
        private readonly ISettingsOptimizer settingsOptimizer;
        private readonly IContainerElementParser containerElementParser;

        public ElementSettingsOptimizerRepositoryLoader(ISettingsOptimizer settingsOptimizer, 
                                                        IContainerElementParser containerElementParser)
        {
            this.settingsOptimizer = settingsOptimizer;
            this.containerElementParser = containerElementParser;
        }
        
        /// <summary>
        /// Null is rejected before any write; if a GetValue call throws partway, properties already
        /// set keep their new values and later ones keep their old ones.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
                throw new ArgumentNullException("xmlItem");

            // Trims pass long fallbacks (0L), so the long overload is called; all four sides use
            // 0.
            settingsOptimizer.SheetTrimTop = containerElementParser.GetValue(xmlItem, "SheetTrimTop", 0L);
            settingsOptimizer.SheetTrimLeft = containerElementParser.GetValue(xmlItem, "SheetTrimLeft", 0L);
            settingsOptimizer.SheetTrimBottom = containerElementParser.GetValue(xmlItem, "SheetTrimBottom", 0L);
            settingsOptimizer.ExcludeTrimFromCuttingPrice = containerElementParser.GetValue(xmlItem, "ExcludeTrimFromCuttingPrice", false);
            settingsOptimizer.SheetTrimRight = containerElementParser.GetValue(xmlItem, "SheetTrimRight", 0L);
            
            // The 0.0 fallback makes this the double overload, unlike the whole-number trims
            // above.
            settingsOptimizer.BladeWidth = containerElementParser.GetValue(xmlItem, "BladeWidth", 0.0);
            settingsOptimizer.OptimizationRandomSeed = containerElementParser.GetValue(xmlItem, "OptimizationRandomSeed", false);
            // Stored as a plain int with fallback 0; no range check is done here.
            settingsOptimizer.OptimizationType = containerElementParser.GetValue(xmlItem, "OptimizationType", 0);
            
            // Labeling and edging grouping fall back to false; grooving, size and holes fall back
            // to true.
            settingsOptimizer.GroupByLabeling = containerElementParser.GetValue(xmlItem, "GroupByLabeling", false);
            settingsOptimizer.GroupByEdging = containerElementParser.GetValue(xmlItem, "GroupByEdging", false);
            settingsOptimizer.GroupByGrooving = containerElementParser.GetValue(xmlItem, "GroupByGrooving", true);
            settingsOptimizer.GroupBySize = containerElementParser.GetValue(xmlItem, "GroupBySize", true);
            settingsOptimizer.GroupByHoles = containerElementParser.GetValue(xmlItem, "GroupByHoles", true);
            settingsOptimizer.WastagePlacementType = containerElementParser.GetValue(xmlItem, "WastagePlacementType", 0);

            settingsOptimizer.OptimizationNoStages = containerElementParser.GetValue(xmlItem, "OptimizationNoStages", 2);
            // The level is stored as text and turned into the enum by GetOptimisationLevel; an
            // empty default falls through to SettingsOptimizer.DefaultOptimizationLevels.
            settingsOptimizer.OptimizationLevel = GetOptimisationLevel(containerElementParser.GetValue(xmlItem, "OptimizationLevel", string.Empty));

            // Default groove and hole sizes are read and stored as strings ("13", "0.35", "20.5");
            // no number parsing happens in this method.
            settingsOptimizer.DefaultGroovingDepth = containerElementParser.GetValue(xmlItem, "DefaultGroovingDepth", "13");
            settingsOptimizer.DefaultGroovingWidth = containerElementParser.GetValue(xmlItem, "DefaultGroovingWidth", "13");
            settingsOptimizer.DefaultGroovingOffset = containerElementParser.GetValue(xmlItem, "DefaultGroovingOffset", "0.35");
            settingsOptimizer.DefaultHoleDepth = containerElementParser.GetValue(xmlItem, "DefaultHoleDepth", "13");
            settingsOptimizer.DefaultHoleDiameter = containerElementParser.GetValue(xmlItem, "DefaultHoleDiameter", "20.5");
            
            // The int read here is cast to the enum without a range check, so a stored 9 becomes a
            // DrawingPieceSymbolOption value even if no member is defined for it.
            settingsOptimizer.DrawingScreenPieceSymbolOption = (DrawingPieceSymbolOption)containerElementParser.GetValue(xmlItem, "DrawingScreenPieceSymbolOption", 0);
            settingsOptimizer.DrawingPrintPieceSymbolOption = (DrawingPieceSymbolOption)containerElementParser.GetValue(xmlItem, "DrawingPrintPieceSymbolOption", 0);
        }

        /// <summary>
        /// Case-insensitive name match, so "high" and "High" parse alike. Empty, null or unknown
        /// text gives SettingsOptimizer.DefaultOptimizationLevels instead of throwing. Enum.TryParse also accepts numeric strings,
        /// so a value like "7" parses even if no member has that value.
        /// </summary>
        private static OptimizationLevels GetOptimisationLevel(string value)
        {
            OptimizationLevels optimizationLevel;
            if (!Enum.TryParse(value, true, out optimizationLevel))
            {
                optimizationLevel = SettingsOptimizer.DefaultOptimizationLevels;
            }
            return optimizationLevel;
        }
    }
}
