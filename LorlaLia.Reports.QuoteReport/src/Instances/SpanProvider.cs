// Stand-in for this assembly's hidden string table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace Instances
{
    internal static class SpanProvider
    {
        internal static string GetValue(int offset)
        {
            throw new MissingManifestResourceException("The hidden string table of LorlaLia.Reports.QuoteReport is not in the project (offset " + offset + ").");
        }
    }
}
