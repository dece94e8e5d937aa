/*
 * Serializer for unsupported items that returns null for any item, so they produce no text.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class NotSupportedItemDetailsXmlStringSerializer : IJobInputItemStringSerializer
    {
        public string Serialize(IDisplayItem jobInputItem)
        {
            return null;
        }
    }
}
