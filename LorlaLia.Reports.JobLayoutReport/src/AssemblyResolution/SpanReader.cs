// Stand-in for this assembly's hidden string table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace AssemblyResolution
{
    internal static class SpanReader
    {
        internal static string Get(int offset)
        {
            throw new MissingManifestResourceException("The hidden string table of LorlaLia.Reports.JobLayoutReport is not in the project (offset " + offset + ").");
        }
    }
}
