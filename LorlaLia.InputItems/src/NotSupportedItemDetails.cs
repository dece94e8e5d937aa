/*
 * Describes the placeholder item type under the key "None", used for unsupported items: it builds
 * items through NotSupportedItemFactory and serializes them to null.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class NotSupportedItemDetails : IJobInputItemDetails
    {
        public NotSupportedItemDetails(IInputItemDetails inputItemDetails)
        {
            JobInputItemFactory = new NotSupportedItemFactory(inputItemDetails);
            StringSerializer = new NotSupportedItemDetailsXmlStringSerializer();
        }

        public const string InputUniqueKey = "None";

        public string UniqueKey { get { return InputUniqueKey; } }
        public string LegacyUniqueKey { get { return InputUniqueKey; } }
        public string Name { get { return InputUniqueKey; } }
        public string ImagePath { get { return ""; } }
        /// <summary>
        /// Pressing 5 in the type prompt picks this type, and DisplayIndex 4.0 sets its place in
        /// the list.
        /// </summary>
        public char ShortCutKey { get { return '5'; } }
        public double DisplayIndex { get { return 4.0; } }
        public IJobInputItemFactory JobInputItemFactory { get; private set; }
        /// <summary>
        /// Only this class can set ItemAddSelector, TagParser and SizeParser, and it never does, so
        /// all three are always null.
        /// </summary>
        public IInputItemAddSelector ItemAddSelector { get; private set; }
        public IInputItemEditSelector ItemEditSelector { get; set; }

        public IJobInputItemStringSerializer StringSerializer { get; private set; }
        public ITagParser TagParser { get; private set; }
        public ISizeParser SizeParser { get; private set; }
    }
}
