/*
 * Exposes the edging, panel and hardware factories only as the base factory type, unlike
 * IGeneratedItemFactories, which returns the typed ones.
 */
namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemsAbstractFactory
    {
        IGeneratedItemFactory GeneratedEdgingItemFactory { get; }
        IGeneratedItemFactory GeneratedPanelItemFactory { get; }
        IGeneratedItemFactory GeneratedHardwareItemFactory { get; }
    }
}
