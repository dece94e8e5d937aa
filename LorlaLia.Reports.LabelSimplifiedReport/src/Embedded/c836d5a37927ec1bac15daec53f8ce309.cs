// Stand-in for the decoder of this assembly's hidden tables (its string table and data table): their blobs are not in the project, so it decodes nothing and fails as reading a missing blob would.
using System;
using System.IO;

namespace Embedded
{
    internal static class c836d5a37927ec1bac15daec53f8ce309
    {
        internal static byte[] c6a994730611b788a557393cfba3eb00f(long key, Stream stream)
        {
            throw new InvalidOperationException("The hidden tables of LorlaLia.Reports.LabelSimplifiedReport are not in the project.");
        }
    }
}
