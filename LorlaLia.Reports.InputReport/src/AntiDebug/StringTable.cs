// Stand-in for this assembly's hidden string table: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace AntiDebug
{
    internal static class StringTable
    {
        internal static string ReadString(int offset)
        {
            throw new MissingManifestResourceException("The hidden string table of LorlaLia.Reports.InputReport is not in the project (offset " + offset + ").");
        }
    }
}
