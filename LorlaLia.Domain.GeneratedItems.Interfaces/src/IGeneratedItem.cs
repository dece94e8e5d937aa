/*
 * Sets the members every produced item shares, whatever its kind: identity, the parent input item
 * it came from, display name, quantity, per-item price and cost, notes, material link and report
 * grouping. Price and cost are read-only here, so callers cannot set them through this contract.
 */
namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItem
    {
        /// <summary>
        /// The unique identifier for all item types
        /// </summary>
        string UID { get; set; }
        /// <summary>
        /// The parent input item UID
        /// (This is so we can tell when parent changes and then regenrate the item)
        /// </summary>
        string RootParentUID { get; set; }
        /// <summary>
        /// Stores the name of the item for display
        /// </summary>
        string Name { set; get; }
        /// <summary>
        /// Stores the required quantity for this item
        /// </summary>
        int Quantity { set; get; }
       
        /// <summary>
        /// Price of one item
        /// </summary>
        decimal PricePerItem{ get;}
      
        /// <summary>
        /// Cost of one item
        /// </summary>
        decimal CostPerItem { get;}
        
        /// <summary>
        /// A single free-text Notes field sits beside four numbered note slots, and the contract
        /// does not tie them together.
        /// </summary>
        string Notes { get; set; }
        int Priority { get; set; }
        string Note1 { get; set; }
        string Note2 { get; set; }
        string Note3 { get; set; }
        string Note4 { get; set; }
     
        /// <summary>
        /// The material is held by UID, with a separate fallback name alongside it.
        /// </summary>
        string MaterialUID { get; set; }
        string MaterialNameFallBack { get; set; }

        string JobInputItemUID { get; set; }
        string Group { get; set; }
        /// <summary>
        /// Allows us to tag items for reports
        /// </summary>
        string ReportTags { get; set; }
        /// <summary>
        /// Each implementation decides what makes an item valid; callers only get a yes or no.
        /// </summary>
        bool ItemIsValid();
    }
}
