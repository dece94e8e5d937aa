// Stand-in for this assembly's hidden string table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace Metadata
{
    internal static class ResourceNames
    {
        internal static string GetString(int index)
        {
            throw new MissingManifestResourceException("The hidden string table of LorlaLia.InputItems.Plugins.Edging is not in the project (index " + index + ").");
        }
    }
}
