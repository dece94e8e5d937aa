/*
 * Declares the COM interface of a two-dimensional cutting optimizer and its finish-event delegate
 * as embedded interop types, matched to the COM types by GUID through TypeIdentifier. Callers set
 * parameters and, by index, demand and repository pieces. They then start a guillotine or
 * multi-stage run and read results per sheet, a count first and then each item by index. Sizes and
 * coordinates are integers.
 */
using System;
using System.Runtime.InteropServices;

namespace optimal2dx
{
    [ComImport]
    [Guid("E7C266EF-2634-42F9-A1AC-96C7DB050DB2")]
    [TypeIdentifier]
    public interface IOptimization2DX
    {
        [DispId(1)]
        Int32 OptimizationLevel { get; set; }
        [DispId(2)]
        Int32 BladeWidth { get; set; }
        [DispId(3)]
        Int32 NumberOfDemandPieces { get; set; }
        [DispId(4)]
        Int32 RandomSeed { get; set; }
        [DispId(9)]
        Int32 NumberOfRepositoryPieces { get; set; }
        [DispId(12)]
        void StartGuillotine();
        [DispId(14)]
        void StartMultiStages();
        /// <summary>
        /// CanRotate is an integer flag; the ExternalID given here comes back as DemandExternalID
        /// from GetUtilizedDemandPiece, which RawOptimizerSheetService treats as a position in its
        /// input piece collection.
        /// </summary>
        [DispId(15)]
        void SetDemandPiece([In] Int32 Index, [In] Int32 Length, [In] Int32 Width, [In] Int32 CanRotate, [In] Int32 ExternalID, [In] Int32 Priority);
        [DispId(18)]
        void SetRepositoryPiece([In] Int32 Index, [In] Int32 Length, [In] Int32 Width, [In] Int32 TrimTop, [In] Int32 TrimLeft, [In] Int32 TrimBottom, [In] Int32 TrimRight, [In] Int32 ExternalID, [In] Int32 Priority, [In] Int32 NumberOfHoles);
        [DispId(19)]
        void GetRepositoryPiece([In] Int32 Index, out Int32 Length, out Int32 Width, out Int32 TrimTop, out Int32 TrimLeft, out Int32 TrimBottom, out Int32 TrimRight, out Int32 ExternalID, out Int32 Priority, out Int32 NumberOfHoles);
        [DispId(23)]
        Int32 TotalNumberOfUtilizedDemandPieces { get; }
        [DispId(28)]
        Int32 TotalNumberOfUtilizedRepositoryPieces { get; }
        [DispId(34)]
        Int32 FirstDirectionMultiStages { get; set; }
        /// <summary>
        /// Each per-sheet count method also returns the sheet's repository index and repository
        /// external ID, which the services in this document discard.
        /// </summary>
        [DispId(37)]
        void NumberOfCuttings([In] Int32 SheetIndex, out Int32 NumberOfCuts, out Int32 RepositoryIndex, out Int32 RepositoryExternalID);
        [DispId(38)]
        void NumberOfUtilizedDemandPieces([In] Int32 SheetIndex, out Int32 NumberOfUtilizedPieces, out Int32 RepositoryIndex, out Int32 RepositoryExternalID);
        [DispId(39)]
        void NumberOfWastePieces([In] Int32 SheetIndex, out Int32 NumberOfWastePieces, out Int32 RepositoryIndex, out Int32 RepositoryExternalID);
        [DispId(41)]
        void GetCut([In] Int32 SheetIndex, [In] Int32 CutIndex, out Int32 TopX, out Int32 TopY, out Int32 BottomX, out Int32 BottomY, out Int32 CutThickness, out Int32 RepositoryIndex, out Int32 RepositoryExternalID);
        /// <summary>
        /// Rotated is an integer flag that RawOptimizerSheetService converts to bool; DemandIndex
        /// and DemandExternalID identify the demand piece in two ways.
        /// </summary>
        [DispId(42)]
        void GetUtilizedDemandPiece([In] Int32 SheetIndex, [In] Int32 PieceIndex, out Int32 TopX, out Int32 TopY, out Int32 BottomX, out Int32 BottomY, out Int32 Rotated, out Int32 RepositoryIndex, out Int32 DemandIndex, out Int32 RepositoryExternalID, out Int32 DemandExternalID);
        [DispId(43)]
        void GetWastePiece([In] Int32 SheetIndex, [In] Int32 WasteIndex, out Int32 TopX, out Int32 TopY, out Int32 BottomX, out Int32 BottomY, out Int32 RepositoryIndex, out Int32 RepositoryExternalID);
        [DispId(46)]
        void GetUtilizedRepositoryPiece([In] Int32 SheetIndex, out Int32 RepositoryIndex, out Int32 RepositoryExternalID);
        [DispId(55)]
        Int32 NumberOfStages { get; set; }
        [DispId(69)]
        Int32 Identification { set; }
        [DispId(88)]
        Int32 WasteType { get; set; }
    }
    /// <summary>
    /// The OnFinish handler takes no arguments; the TypeIdentifier pairs a scope GUID with the full
    /// type name to match the COM type.
    /// </summary>
    [TypeIdentifier("e1aec0a5-8a7c-47bc-b2be-992ceb0c9b0d", "optimal2dx.IOptimization2DXEvents_OnFinishEventHandler")]
    public delegate void IOptimization2DXEvents_OnFinishEventHandler();
}
