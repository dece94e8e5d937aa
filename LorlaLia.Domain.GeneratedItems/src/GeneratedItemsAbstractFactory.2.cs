/*
 * Groups the factories for panel, edging and hardware generated items, so callers can pick the
 * factory for an item kind from one object. All three are fixed at construction and exposed
 * through properties that can only be read from outside.
 */
using System.Diagnostics;
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.GeneratedItems
{
    public class GeneratedItemsAbstractFactory : IGeneratedItemsAbstractFactory
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IGeneratedItemFactory _generatedEdgingItemFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IGeneratedItemFactory _generatedPanelItemFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IGeneratedItemFactory _generatedHardwareItemFactory;

        /// <summary>
        /// All three parameters share one type, so only their order (panel, edging, hardware)
        /// decides which is which; swapped arguments still compile and swap the factories.
        /// </summary>
        public GeneratedItemsAbstractFactory(
            IGeneratedItemFactory generatedPanelItemFactory, 
            IGeneratedItemFactory generatedEdgingItemFactory, 
            IGeneratedItemFactory generatedHardwareItemFactory)
        {
            GeneratedPanelItemFactory = generatedPanelItemFactory;
            GeneratedEdgingItemFactory = generatedEdgingItemFactory;
            GeneratedHardwareItemFactory = generatedHardwareItemFactory;
        }

        /// <summary>
        /// Private setters keep each factory exactly as passed to the constructor, with no null
        /// check.
        /// </summary>
        public IGeneratedItemFactory GeneratedEdgingItemFactory
        {
            get => _generatedEdgingItemFactory;
            private set => _generatedEdgingItemFactory = value;
        }

        public IGeneratedItemFactory GeneratedPanelItemFactory
        {
            get => _generatedPanelItemFactory;
            private set => _generatedPanelItemFactory = value;
        }

        public IGeneratedItemFactory GeneratedHardwareItemFactory
        {
            get => _generatedHardwareItemFactory;
            private set => _generatedHardwareItemFactory = value;
        }
    }

   
}
