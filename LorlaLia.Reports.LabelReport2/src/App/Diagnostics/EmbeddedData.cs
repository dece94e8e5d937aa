// Stand-in for this assembly's hidden data table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace App.Diagnostics
{
    internal static class EmbeddedData
    {
        internal static int ReadInt32(int offset)
        {
            throw Missing(offset);
        }

        internal static float ReadSingle(int offset)
        {
            throw Missing(offset);
        }

        private static MissingManifestResourceException Missing(int offset)
        {
            return new MissingManifestResourceException("The hidden data table of LorlaLia.Reports.LabelReport2 is not in the project (offset " + offset + ").");
        }
    }
}
