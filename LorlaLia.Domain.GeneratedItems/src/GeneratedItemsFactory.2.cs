/*
 * Hands out a new, empty GeneratedItems collection on every Create call, so two callers never
 * share one.
 */
namespace LorlaLia.Domain.GeneratedItems
{
    using LorlaLia.Domain.GeneratedItems.Interfaces;

    public class GeneratedItemsFactory : IGeneratedItemsFactory
    {
        
        public GeneratedItemsFactory()
        {
        }

        
        public IGeneratedItems Create()
        {
            return new GeneratedItems();
        }
    }
}
