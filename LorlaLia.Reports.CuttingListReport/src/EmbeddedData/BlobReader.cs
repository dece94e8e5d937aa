// Stand-in for this assembly's hidden data table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace EmbeddedData
{
    internal static class BlobReader
    {
        internal static int ReadInt32(int offset)
        {
            throw Missing(offset);
        }

        internal static double ReadDouble(int offset)
        {
            throw Missing(offset);
        }

        private static MissingManifestResourceException Missing(int offset)
        {
            return new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.CuttingListReport is not in the project (offset " + offset + ").");
        }
    }
}
