using System.Collections.Generic;

namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// The slimmed down version of the IPiece to be used in the optimization process
    /// </summary>
    public interface IOptimizationInputPiece
    {
        /// <summary>
        /// Removes the edging thickness from the width
        /// </summary>
        void RemoveEdgingThicknessOffWidth(double thickness);

        /// <summary>
        /// Removes the edging thickness from the height
        /// </summary>
        void RemoveEdgingThicknessOffHeight(double thickness);

        /// <summary>
        /// The piece's material unique identifier
        /// </summary>
        string MaterialUid { get; }
        /// <summary>
        /// The index of the symbol in the aera representing this piece after optimizing
        /// </summary>
        int SymbolIndex { get; }
        /// <summary>
        /// This piece's code
        /// </summary>
        string GeneratedPanelUID { get; }
        /// <summary>
        /// When the optimization is being performed to the Patterns the Cut List piece uid is stored here
        /// </summary>
        string InputItemUID { get; }
        /// <summary>
        /// The root parent for the piece, originally Group on the Grooving tab in Project Manager
        /// </summary>
        string RootParentUID { get; }
        /// <summary>
        /// The piece's width
        /// </summary>
        double Width { get; }
        /// <summary>
        /// The piece's length
        /// </summary>
        double Length { get; }
        /// <summary>
        /// The piece's width before any trimming
        /// </summary>
        double WidthBeforeEdging { get; }
        /// <summary>
        /// The piece's length before any trimming
        /// </summary>
        double LengthBeforeEdging { get; }
        /// <summary>
        /// The quantity expected to be cut for the given design
        /// </summary>
        int Quantity { get; }
        /// <summary>
        /// Will be generated based off the VeneerMaterials data structures
        /// </summary>
        CanRotateOptions OverrideMaterialGrainRotation { get; }
        /// <summary>
        /// The piece priority for optimization
        /// </summary>
        int Priority { get; }
        /// <summary>
        /// The name given to this piece
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Free form text box to store notes about this piece in Cut List Manager (Notes on Generated tab)
        /// </summary>
        string Notes { get; }
        /// <summary>
        /// Some really special block of formatted text that represents the holes
        /// </summary>
        string HolesWidth1 { get; }
        /// <summary>
        /// Some really special block of formatted text that represents the holes
        /// </summary>
        string HolesWidth2 { get; }
        /// <summary>
        /// Some really special block of formatted text that represents the holes
        /// </summary>
        string HolesLength1 { get; }
        /// <summary>
        /// Some really special block of formatted text that represents the holes
        /// </summary>
        string HolesLength2 { get; }
        /// <summary>
        /// The grooving in its simplest form for doing optimization and then preview on a panel
        /// </summary>
        IOptimizationInputPieceGrooving Grooving { get; }
        /// <summary>
        /// Holes object contains all the holes to be drilled in this piece
        /// </summary>
        IOptimizationInputPieceHoles Holes { get; }
        /// <summary>
        /// Piece has allowable edging. This what keeps track of the desired edging for each side of the piece
        /// </summary>
        IOptimizationInputPieceEdging Edging { get; }
        /// <summary>
        /// The piece's final layout information
        /// </summary>
        IEnumerable<IPieceLayoutInfo> LayoutInfo { get; }

        /// <summary>
        /// Updates the current array symbol index with minus one, if allocating for array Z=0 and is one indexed then we need to deduct one to get the value array so 2 = b and the -1 is the symbol count allowing del0 to be in the table
        /// </summary>
        void SetSymbols(int symbolIndex);

        /// <summary>
        /// Store a previously created pieceLayoutInfo object to view after optimization
        /// </summary>
        void AddLayoutInformation(IPieceLayoutInfo layoutInfo);
    }
}
