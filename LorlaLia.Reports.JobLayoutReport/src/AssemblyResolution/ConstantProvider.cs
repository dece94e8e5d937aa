// Stand-in for this assembly's hidden data table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace AssemblyResolution
{
    internal static class ConstantProvider
    {
        internal static int GetInt(int offset)
        {
            throw Missing(offset);
        }

        internal static float GetFloat(int offset)
        {
            throw Missing(offset);
        }

        private static MissingManifestResourceException Missing(int offset)
        {
            return new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.JobLayoutReport is not in the project (offset " + offset + ").");
        }
    }
}
