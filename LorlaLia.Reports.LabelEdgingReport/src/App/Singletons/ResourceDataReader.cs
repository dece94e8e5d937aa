// Stand-in for this assembly's hidden data table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace App.Singletons
{
    internal static class ResourceDataReader
    {
        internal static int ReadInt32(int offset)
        {
            throw Missing(offset);
        }

        internal static float ReadSingle(int offset)
        {
            throw Missing(offset);
        }

        internal static double ReadDouble(int offset)
        {
            throw Missing(offset);
        }

        private static MissingManifestResourceException Missing(int offset)
        {
            return new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.LabelEdgingReport is not in the project (offset " + offset + ").");
        }
    }
}
