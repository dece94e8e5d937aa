// Stand-in for this assembly's hidden data table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace Instances
{
    internal static class CellMetrics
    {
        internal static float GetFloat(int offset)
        {
            throw new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.QuoteReport is not in the project (offset " + offset + ").");
        }

        internal static int GetInt(int offset)
        {
            throw new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.QuoteReport is not in the project (offset " + offset + ").");
        }
    }
}
