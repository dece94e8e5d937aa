using System.Linq;

namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// This is a the data returned from the optimizer for a single panel
    /// </summary>
    public interface IOptimizedPanel
    {
        /// <summary>
        /// The index of the symbol in the aera representing this panel after optimizing
        /// </summary>
        int SymbolIndex { get; }
        /// <summary>
        /// The name maybe had the sheet appended to the end if using multiple sheets
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Lets the user change the value
        /// </summary>
        string DisplayName { get; set; }
        /// <summary>
        /// The root parent group passed into the optimizer
        /// </summary>
        ILinkedRootParentGroup LinkedRootParentGroup { get; }
        /// <summary>
        /// Reference to the optimization input piece that is the root height and root width for this panel
        /// </summary>
        IOptimizationInputPiece LinkedOptimizationInputPiece { get; }
        /// <summary>
        /// The returned position information
        /// </summary>
        IOptimizedPosition Position { get; }
        /// <summary>
        /// The edging on the panel, some sides can have no edge
        /// </summary>
        IOptimizedPanelEdging Edging { get; }
        /// <summary>
        /// The grooving on the panel, some sides can have no grooves
        /// </summary>
        IOptimizedPanelGrooving Grooving { get; }
        /// <summary>
        /// The holes to be drilled on this panel created through the factory
        /// </summary>
        IOptimizedPanelHoles Holes { get; }
        /// <summary>
        /// Just uses the root parent name and the assigned name(gen) of the panel
        /// </summary>
        string NameWithRootParentGroup { get; }

        /// <summary>
        /// Updates the current array symbol index with minus one, if allocating for array Z=0 and is one indexed then we need to deduct one to get the value array so 2 = b and the -1 is the symbol count allowing del0 to be in the table
        /// </summary>
        void SetSymbols(int symbolIndex);
    }
}
