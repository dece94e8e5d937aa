/*
 * Produces an IGeneratedItems collection for callers to fill.
 */
namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemsFactory
    {
        IGeneratedItems Create();
    }
}
