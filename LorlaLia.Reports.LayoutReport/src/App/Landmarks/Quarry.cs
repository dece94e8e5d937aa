// Stand-in for the decoder of this assembly's hidden tables (string table, data table, embedded assembly): their blobs are not in the project, so it decodes nothing and fails as reading a missing blob would.
using System.IO;
using System.Resources;

namespace App.Landmarks
{
    internal static class Quarry
    {
        internal static byte[] Read(long key, Stream stream)
        {
            throw new MissingManifestResourceException("The hidden tables of LorlaLia.Reports.LayoutReport are not in the project.");
        }
    }
}
