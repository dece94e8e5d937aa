/*
 * Bundles the typed panel, edging and hardware factories, so callers reach each kind's full Create
 * overload from one place.
 */
namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemFactories
    {
        IGeneratedItemPanelFactory GeneratedPanelItemFactory  {get;}
        IGeneratedItemEdgingFactory GeneratedEdgingItemFactory { get; }
       
        IGeneratedItemHardwareFactory GeneratedItemHardwareFactory { get; }
    }
}
