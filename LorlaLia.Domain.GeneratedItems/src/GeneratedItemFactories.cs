/*
 * Bundles the panel, hardware and edging item factories into one object, so callers can take a
 * single dependency and reach whichever factory they need. The properties have private setters, so
 * the set cannot change after construction.
 */
namespace LorlaLia.Domain.GeneratedItems
{
    using LorlaLia.Domain.GeneratedItems.Interfaces;

    public class GeneratedItemFactories : IGeneratedItemFactories
    {
        /// <summary>
        /// No argument is checked, so a null factory is stored as given and only shows up when a
        /// caller uses that property.
        /// </summary>
        public GeneratedItemFactories(
            IGeneratedItemPanelFactory generatedPanelItemFactory, 
            IGeneratedItemHardwareFactory generatedHardwareItemFactory,
            IGeneratedItemEdgingFactory generatedEdgingItemFactory)
        {
            this.GeneratedPanelItemFactory = generatedPanelItemFactory;
            this.GeneratedItemHardwareFactory = generatedHardwareItemFactory;
            this.GeneratedEdgingItemFactory = generatedEdgingItemFactory;
        }

        public IGeneratedItemPanelFactory GeneratedPanelItemFactory { get; private set; }

        public IGeneratedItemEdgingFactory GeneratedEdgingItemFactory { get; private set; }
        
        public IGeneratedItemHardwareFactory GeneratedItemHardwareFactory { get; private set; }
    }
}
