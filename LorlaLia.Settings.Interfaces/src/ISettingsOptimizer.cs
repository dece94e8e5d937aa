/*
 * Holds optimizer options: blade width, grouping switches, wastage and optimization codes, a sheet
 * trim for each side, the piece symbol choice for screen and for print, and default grooving and
 * hole sizes.
 */
using LorlaLia.Core.Interfaces;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsOptimizer
    {		
        double BladeWidth { get; set; }
        bool GroupByEdging { get; set; }
        bool GroupByGrooving { get; set; }
        bool GroupByHoles { get; set; }
        bool GroupByLabeling { get; set; }
        bool GroupBySize { get; set; }
        /// <summary>
        /// Wastage placement and optimization type are plain int codes, while the optimization
        /// level uses the OptimizationLevels enum.
        /// </summary>
        int WastagePlacementType { get; set;}
        int OptimizationNoStages { get; set; }
        OptimizationLevels OptimizationLevel { get; set; }
        int OptimizationType { get; set; }
        bool OptimizationRandomSeed { get; set; }
        /// <summary>
        /// Trims are set for each edge separately, so each side of a sheet can have a different
        /// trim.
        /// </summary>
        double SheetTrimTop { get; set; }
        double SheetTrimLeft { get; set; }
        double SheetTrimBottom { get; set; }
        double SheetTrimRight { get; set; }
        bool ExcludeTrimFromCuttingPrice { get; set; }
        DrawingPieceSymbolOption DrawingScreenPieceSymbolOption { get; set; }
        DrawingPieceSymbolOption DrawingPrintPieceSymbolOption { get; set; }
        /// <summary>
        /// Grooving and hole defaults are held as strings, unlike the blade width and trims, which
        /// are doubles, so callers convert them before doing arithmetic.
        /// </summary>
        string DefaultGroovingDepth { get; set ; }
        string DefaultGroovingOffset { get; set ; }
        string DefaultGroovingWidth { get; set ; }
        string DefaultHoleDepth { get; set ; }
        string DefaultHoleDiameter { get; set;}
    }
}
