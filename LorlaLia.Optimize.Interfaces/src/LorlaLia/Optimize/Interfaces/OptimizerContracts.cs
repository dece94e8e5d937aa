/*
 * Declares the contracts for a sheet-cutting run. Input pieces and stock sheet sizes go to
 * ICoreOptimizer or IOptimizer one material at a time, and come back as optimized sheets that
 * carry placed panels, cuts, trim and usage statistics. The setup interfaces load settings, stock
 * sheets and pieces into the core engine through their From methods, and the raw services build
 * pieces, cuts and waste for each new sheet, keyed by sheet index. Result sheets can then be
 * grouped into unique layouts with occurrence counts, and their panels given symbol indexes.
 */
using System.Collections.Generic;
using Optimize.Interfaces;

namespace A
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        /// <summary>
        /// The constructor discards its string, so an applied attribute carries no data that can be
        /// read back at runtime.
        /// </summary>
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}

namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// The values are explicit and rise with the level, so a cast to int gives 1, 20, 50 or 100 and
    /// comparisons between levels keep their order.
    /// </summary>
    public enum OptimizationLevels
    {
        Lowest = 1,
        Low = 20,
        Good = 50,
        Best = 100
    }

    public enum Rotate
    {
        No = 0,
        Yes = 1,
    }

    /// <summary>
    /// IfNoGrain is a third state that Rotate lacks. IPieceRotation combines it with whether the
    /// sheet has grain to reduce it to a plain Rotate.
    /// </summary>
    public enum CanRotateOptions
    {
        No = 0,
        Yes = 1,
        IfNoGrain = 2,
    }

    public interface ICoreOptimizer
    {
        /// <summary>
        /// Takes the pieces, the sheet sizes and the material for one run and returns the placed
        /// sheets together with a flag telling whether every piece found a place.
        /// </summary>
        IOptimizationForMaterialsResults RunOptimizerForMaterial(IOptimizationInputPieces piecesToOptimize, ISheetSizes availableSizes, IOptimizedSheetMaterial optimizedSheetMaterial);
    }

    public interface ICoreOptimizerRepositorySheetsSetup
    {
        void From(ISheetSizes availableSheets);
    }

    public interface ICoreOptimizerSettingsSetup
    {
        void From(IOptimal2DxSettings optimal2DxSettings, IOptimizedSheetMaterial optimizedSheetMaterial);
    }

    public interface ICoreOptimizerPieceFactory
    {
        /// <summary>
        /// The blade thickness is passed together with an override flag, so a sheet can carry a
        /// material-specific kerf instead of the one set in the settings.
        /// </summary>
        IOptimizedSheet CreateOptimizedSheet(int sheetIndex, bool hasGrain, ISheetSizes sheetSizes, string materialUid, bool overrideBladeThickness, double materialBladeThickness);
    }

    public interface ICoreOptimizerInputPiecesSetup
    {
        /// <summary>
        /// Sheet grain is passed in here because it decides whether pieces marked IfNoGrain may be
        /// rotated.
        /// </summary>
        void From(IOptimizationInputPieces piecesToOptimize, bool sheetHasGrain);
    }

    /// <summary>
    /// A cut is a segment between two points. Its end coordinates are also exposed as plain doubles
    /// next to the point objects.
    /// </summary>
    public interface ICut
    {
        IOptimizedPoint Top { get; }
        IOptimizedPoint Bottom { get; }
        double TopX { get; }
        double TopY { get; }
        double BottomX { get; }
        double BottomY { get; }
        double Thick { get; }
        double Length { get; }
    }

    /// <summary>
    /// Clear and Add let a sheet's cut list be rebuilt in place. TotalLength gives the figure for
    /// the list as a whole.
    /// </summary>
    public interface ICuts : IEnumerable<ICut>
    {
        void Clear();
        void Add(ICut cut);
        double TotalLength { get; }
    }

    /// <summary>
    /// Every optimizer setting is an int, including the optimization level, so OptimizationLevels
    /// values reach here only as numbers.
    /// </summary>
    public interface IOptimal2DxSettings
    {
        int BladeWidth { get; }
        int OptimizationLevel { get; }
        int RandomSeed { get; }
        int OptimizationType { get; }
        int OptimizationNoStages { get; }
        int WasteagePlacementType { get; }
        /// <summary>
        /// Refreshes these values from the application-wide optimizer settings object.
        /// GenerateRandomSeed returns a new seed as an int.
        /// </summary>
        void Update(LorlaLia.Settings.Interfaces.ISettingsOptimizer optimizerSettings);
        int GenerateRandomSeed();
    }

    public interface IOptimization2DxWrapper
    {
        /// <summary>
        /// Exposes the Optimal2DX engine object directly, so callers work with that library's own
        /// type.
        /// </summary>
        optimal2dx.Optimization2DX Optimization2Dx { get; }
    }

    public interface IOptimizationForMaterialsResults
    {
        IOptimizedSheets OptimizedSheets { get; }
        /// <summary>
        /// The property name is used as it stands. It is false when some input pieces did not fit
        /// on the available sheets.
        /// </summary>
        bool AllPiecesWerePlanced { get; }
    }

    public interface IOptimizationForMaterialsResultsFactory
    {
        IOptimizationForMaterialsResults Create(IOptimizedSheets optimizedSheets, bool allPiecesPlaced);
    }
    /// <summary>
    /// Each of the four edges, Length1, Length2, Width1 and Width2, names its edging by a material
    /// UID string.
    /// </summary>
    public interface IOptimizationInputPieceEdging
    {
        string Length1MaterialUid { get; }
        string Length2MaterialUid { get; }
        string Width1MaterialUid { get; }
        string Width2MaterialUid { get; }
    }

    /// <summary>
    /// Input grooving and holes are given per edge as strings, while the optimized panel contracts
    /// below expose them as typed IGrooving and IHole collections.
    /// </summary>
    public interface IOptimizationInputPieceGrooving
    {
        string GroovingWidth1 { get; }
        string GroovingWidth2 { get; }
        string GroovingLength1 { get; }
        string GroovingLength2 { get; }
    }

    public interface IOptimizationInputPieceHoles
    {
        string HolesWidth1 { get; }
        string HolesWidth2 { get; }
        string HolesLength1 { get; }
        string HolesLength2 { get; }
    }

    public interface IOptimizationInputPieces : IEnumerable<IOptimizationInputPiece>
    {
        int GetNumberOfInputPieces();
        void Add(IOptimizationInputPiece optimizationInputPiece);
        /// <summary>
        /// Returns a collection of the same type that holds only the pieces of one material.
        /// Together with MaterialUids, this lets a caller run the optimizer once per material.
        /// </summary>
        IOptimizationInputPieces GetPanelsMatchingMaterial(string sheetMaterialUid);
        IEnumerable<string> MaterialUids();
    }

    public interface IOptimizedPanelEdging
    {
        string Width1MaterialUID { get; }
        string Width2MaterialUID { get; }
        string Length1MaterialUID { get; }
        string Length2MaterialUID { get; }
        /// <summary>
        /// Gathers the edging UIDs actually used on the panel, apart from the four per-edge
        /// properties.
        /// </summary>
        IEnumerable<string> UsedEdgingMaterialUIDs { get; }
    }

    public interface IOptimizedPanelGrooving
    {
        IEnumerable<LorlaLia.Domain.Grooving.Interfaces.IGrooving> Width1Groovings { get; }
        IEnumerable<LorlaLia.Domain.Grooving.Interfaces.IGrooving> Width2Groovings { get; }
        IEnumerable<LorlaLia.Domain.Grooving.Interfaces.IGrooving> Length1Groovings { get; }
        IEnumerable<LorlaLia.Domain.Grooving.Interfaces.IGrooving> Length2Groovings { get; }
    }

    public interface IOptimizedPanelHoles
    {
        IEnumerable<LorlaLia.Domain.Holes.Interfaces.IHole> Width1Holes { get; }
        IEnumerable<LorlaLia.Domain.Holes.Interfaces.IHole> Width2Holes { get; }
        IEnumerable<LorlaLia.Domain.Holes.Interfaces.IHole> Length1Holes { get; }
        IEnumerable<LorlaLia.Domain.Holes.Interfaces.IHole> Length2Holes { get; }
    }

    public interface IOptimizedPartSymbolNumberAssigner
    {        
        void Update(IEnumerable<IOptimizedSheet> optimizedSheets);
    }

    public interface IOptimizedPartSymbolProcessFactory
    {
        /// <summary>
        /// startIndex sets the first symbol number the created processor hands out, so numbering
        /// can continue across separate batches.
        /// </summary>
        IOptimizedPanelSymbolProcessor Create(IPanelSignatureGenerator panelSignatureGenerator, int startIndex);
    }

    public interface IOptimizedPoint
    {
        double X { get; }
        double Y { get; }
    }

    public interface IOptimizedPosition
    {
        double Left { get; }
        double Top { get; }
        double Width { get; }
        double Bottom { get; }
        double Right { get; }
        double Height { get; }
        double Area { get; }
        double LargerDimension { get; }
        double SmallerDimension { get; }
        string Dimensions { get; }

        string ToString();

        IOptimizedPoint Middle { get; }
    }

    public interface IOptimizedPositionFactory
    {
        /// <summary>
        /// The four arguments are edge coordinates in the order left, top, right, bottom, not a
        /// width and a height.
        /// </summary>
        IOptimizedPosition Create(double left, double top, double right, double bottom);
    }

    public interface IOptimizedSheet
    {
        IOptimizedSheetMaterial Material { get; }
        ISheetSize Size { get; }
        IOptimizedPosition Position { get; }
        IOptimizedPanels Panels { get; }
        IEnumerable<string> UsedEdging { get; }
        ICuts Cuts { get; }
        ITrim Trim { get; }
        IUsageStatistics UsageStatistics { get; }
    }

    public interface IOptimizedSheetFactory
    {
        /// <summary>
        /// This overload takes raw sizes in the order length, width, thickness, plus a quantity.
        /// The next overload takes an existing ISheetSize instead.
        /// </summary>
        IOptimizedSheet Create(bool hasGrain, double length, double width, double thickness, int quantity, string materialUid, double bladeThickness, bool overrideBladeThickness);
        IOptimizedSheet Create(bool hasGrain, ISheetSize sheetSize, string materialUid, double bladeThickness, bool overrideBladeThickness);
    }

    public interface IOptimizedSheets : IEnumerable<IOptimizedSheet>
    {
        void Add(IOptimizedSheet newSheet);
        void Clear();
    }

    public interface IOptimizedSheetsFactory
    {
        IOptimizedSheets Create();
    }

    public interface IOptimizer
    {
        IOptimizerResultsForMaterial RunOptimizerForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSizes sheetSizesForMaterial, IOptimizedSheetMaterial optimizedSheetMaterial);
    }

    public interface IOptimizerResultsForMaterial
    {
        IOptimizedSheets OptimizedSheets { get; }
        IUniqueOptimizedSheets OptimizedUniqueLayouts { get; }
        IOptimizedPanels PlacedPieces { get; }
        IEnumerable<string> UsedEdging { get; }
        bool AllPiecesWerePlanced { get; }
        IUsageStatistics UsageStatistics { get; }
        string MaterialUid { get; }
        int Occurances { get; }
    }

    public interface IPanelSignatureGenerator
    {
        string Generate(IOptimizedPanel panelTemp);
    }

    public interface IPieceLayoutInfo
    {
        string LayoutName { get; }
        string Symbol { get; }
    }

    public interface IPieceLayoutOccurances
    {
        void Generate(IEnumerable<IUniqueOptimizedSheet> optimizedUniqueLayouts, IEnumerable<IOptimizedSheet> optimizedSheets);
    }

    public interface IPieceRotation
    {
        /// <summary>
        /// Resolves the three-state piece option to a yes or no answer, using whether the sheet has
        /// grain.
        /// </summary>
        Rotate DetermineWhetherPieceCanRotate(CanRotateOptions pieceCanRotate, bool sheetHasGrain);
    }

    /// <summary>
    /// Maps a string key to an int symbol index. ContainsKey lets a caller check for a key before
    /// reading the indexer, and Clear resets the map between runs.
    /// </summary>
    public interface IProcessedSymbolIndexes
    {
        void Clear();
        void Add(string key, int symbolIndex);
        int this[string key] { get; }
        bool ContainsKey(string key);
    }
    public interface IRawOptimizerCutService
    {
        void CreateCutsForNewSheet(int sheetIndex, IOptimizedSheet newSheet);
    }
    public interface IRawOptimizerSheetService
    {
        /// <summary>
        /// Builds the panels placed on one sheet, chosen by sheetIndex, and matches them against
        /// the input pieces. The int option governs how piece symbols are printed on drawings.
        /// </summary>
        IEnumerable<IOptimizedPanel> CreatePiecesForNewSheet(int sheetIndex, IOptimizedSheet newSheet, IOptimizationInputPieces piecesToOptimize, int drawingPrintPieceSymbolOption); 
    }

    public interface IRawOptimizerWastePiecesService
    {
        void CreateWastePiecesForNewSheet(int sheetIndex, IOptimizedSheet newSheet);
    }

    /// <summary>
    /// Raises PropertyChanged, so bound views can follow changes made through the Set methods and
    /// Update.
    /// </summary>
    public interface ISheetSize : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The trimmed sizes are exposed next to the raw Width and Length and the Trim itself.
        /// </summary>
        double TrimmedWidth { get; }
        double TrimmedLength { get; }

        double Width { get; }
        double Length { get; }
        double Thickness { get; }
        double Area { get; }
        int Quantity { get; }
        int Priority { get; }
        int NoHoles { get; }
        ITrim Trim { get; }
        double SmallerDimension { get; }
        double LargerDimension { get; }
        void SetQuantity(int quantity);
        void SetWidth(double value);
        void SetLength(double value);
        void Update(ISheetSize sheetSize);
    }

    public interface ISheetSizeFactory
    {
        ISheetSize CopyExisting(ISheetSize original);
        ISheetSize Create(double length, double width, double thickness, int quantity);
        /// <summary>
        /// This overload adds an explicit ITrim. The shorter overload takes none.
        /// </summary>
        ISheetSize Create(double length, double width, double thickenss, int quantity, ITrim trim);
    }

    /// <summary>
    /// Raises CollectionChanged when sizes are added, removed or cleared. GetTotalQuantities gives
    /// one figure over all entries.
    /// </summary>
    public interface ISheetSizes : IEnumerable<ISheetSize>, System.Collections.Specialized.INotifyCollectionChanged
    {
        int GetTotalQuantities();

        void Add(ISheetSize sheetSize);
        void Remove(ISheetSize sheetSize);

        void Clear();
    }

    public interface ITrim
    {
        double Top { get; }
        double Bottom { get; }
        double Left { get; }
        double Right { get; }
    }

    public interface IUniqueOptimizedSheet
    {
        /// <summary>
        /// Key identifies a layout. Sheets that share a layout are counted through
        /// IncreaseOccurances rather than stored as separate layouts.
        /// </summary>
        string Key { get; }

        int Occurances { get; }

        /// <summary>
        /// Receives the matching sheet, which then appears in OptimizedSheets and adds to
        /// Occurances.
        /// </summary>
        void IncreaseOccurances(IOptimizedSheet optimizedSheet);

        ICuts Cuts { get; }
        IOptimizedPosition Position { get; }
        IEnumerable<string> UsedEdging { get; }
        IOptimizedSheetMaterial Material { get; }
        /// <summary>
        /// LayoutPanels holds the panels of the single layout, while AllLinkedPanels gathers the
        /// panels of every sheet linked to it.
        /// </summary>
        IEnumerable<IOptimizedPanel> LayoutPanels { get; }        
        IOptimizedPanels AllLinkedPanels { get; }
        IEnumerable<IOptimizedSheet> OptimizedSheets { get; }
        IUsageStatistics UsageStatistics { get; }
        ISheetSize Size { get; }
    }

    public interface IUniqueOptimizedSheets :IEnumerable<IUniqueOptimizedSheet>
    {        
        /// <summary>
        /// Gives the layouts as a read-only list, so callers cannot reorder or change the stored
        /// collection.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<IUniqueOptimizedSheet> SortedOptimizedSheets { get; }        
        IOptimizedPanels PlacedPanels { get; }
        IEnumerable<string> UsedEdging { get; }

        void AddRange(IOptimizedSheets uniqueOptimizedSheets);
        void Add(IOptimizedSheet optimizedSheet);
    }

    public interface IUniqueTemplatesWithNames
    {
        /// <summary>
        /// The groupingType int selects how sheets are grouped into named templates.
        /// </summary>
        IEnumerable<IOptimizedSheet> Generate(IEnumerable<IOptimizedSheet> optimizedSheets, int groupingType);
    }
    /// <summary>
    /// Sheet totals, placed piece count, used and unused area, wastage percentage and cut figures
    /// are reported together for one sheet or run. CutCount is a double.
    /// </summary>
    public interface IUsageStatistics
    {
        int SheetsTotal { get; }
        int NumberOfPlacedPieces { get; }
        double SheetAreaTotal { get; }
        double SheetAreaUsed { get; }
        double SheetAreaUnused { get; }
        double SheetWastagePercentage { get; }
        double CutLength { get; }
        double CutCount { get; }
    }
}


namespace Optimize.Interfaces
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using LorlaLia.Optimize.Interfaces;

    public interface ICoreOptimizerFactory
    {
        ICoreOptimizer Create();
    }

    public interface IOptimizedPanelSymbolProcessor
    {
        void ProcessItem(IOptimizedPanel panel, IProcessedSymbolIndexes processedSymbolIndexes);
    }

    /// <summary>
    /// Count is a method here, not a property, and Get reads a panel by its position in the list.
    /// </summary>
    public interface IOptimizedPanels : IEnumerable<IOptimizedPanel>
    {
        int Count();
        IOptimizedPanel Get(int index);
        void Clear();
        /// <summary>
        /// Tells whether any panel in the collection carries the given external piece ID.
        /// </summary>
        bool MatchExternalID(string externalPieceID);
        void AddRange(IOptimizedPanels panels);
        void Add(IOptimizedPanel panel);
        /// <summary>
        /// Sorts the collection in place using the caller's comparison delegate.
        /// </summary>
        void Sort(Comparison<IOptimizedPanel> comparison);
    }
}
