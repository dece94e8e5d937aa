/*
 * Describes an input item type that has nothing behind it. Every member is an auto-property with a
 * private setter that the class never assigns. As a result, the keys, name and image path read as
 * null, the shortcut key as '\0' and the display index as 0. Every factory, selector, serializer
 * and parser is also null, so callers must handle null instead of expecting working collaborators.
 */
using System.Diagnostics.CodeAnalysis;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class NullJobInputItemDetails : IJobInputItemDetails
    {
        [ExcludeFromCodeCoverage]
        public string UniqueKey { get; private set; }

        [ExcludeFromCodeCoverage]
        public string LegacyUniqueKey { get; private set; }

        [ExcludeFromCodeCoverage]
        public string Name { get; private set; }

        [ExcludeFromCodeCoverage]
        public string ImagePath { get; private set; }

        [ExcludeFromCodeCoverage]
        public char ShortCutKey { get; private set; }

        [ExcludeFromCodeCoverage]
        public double DisplayIndex { get; private set; }

        [ExcludeFromCodeCoverage]
        public IJobInputItemFactory JobInputItemFactory { get; private set; }

        [ExcludeFromCodeCoverage]
        public IGeneratedItemFactory GeneratedItemFactory { get; private set; }

        [ExcludeFromCodeCoverage]
        public IInputItemAddSelector ItemAddSelector { get; private set; }

        [ExcludeFromCodeCoverage]
        public IInputItemEditSelector ItemEditSelector { get; private set; }

        [ExcludeFromCodeCoverage]
        public IJobInputItemStringSerializer StringSerializer { get; private set; }

        [ExcludeFromCodeCoverage]
        public ITagParser TagParser { get; private set; }

        [ExcludeFromCodeCoverage]
        public ISizeParser SizeParser { get; private set; }
    }
}
