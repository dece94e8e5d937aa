// Stand-in for this assembly's hidden data table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace LorlaLia.Core
{
    internal static class Constants
    {
        internal static int GetInt(int offset)
        {
            throw new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.JobSummaryReport is not in the project (offset " + offset + ").");
        }
    }
}
