/*
 * Groups the panel, edging and hardware item factories so callers can pick the one for the kind of
 * item they need. Each factory is set once in the constructor and cannot be replaced afterwards.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.GeneratedItems {

    public class GeneratedItemsAbstractFactory : IGeneratedItemsAbstractFactory {
        public GeneratedItemsAbstractFactory(IGeneratedItemFactory generatedPanelItemFactory, IGeneratedItemFactory generatedEdgingItemFactory, IGeneratedItemFactory generatedHardwareItemFactory) {

            GeneratedPanelItemFactory = generatedPanelItemFactory;
            GeneratedEdgingItemFactory = generatedEdgingItemFactory;
            GeneratedHardwareItemFactory = generatedHardwareItemFactory;
        }

        public IGeneratedItemFactory GeneratedEdgingItemFactory { get; private set; }
        public IGeneratedItemFactory GeneratedPanelItemFactory { get; private set; }
        public IGeneratedItemFactory GeneratedHardwareItemFactory { get; private set; }
    }
}
