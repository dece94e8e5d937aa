// Stand-in for the decoder of this assembly's hidden tables (its string table, data table and embedded assembly): their blobs are not in the project, so it decodes nothing and fails as reading a missing blob would.
using System;
using System.IO;

namespace App.SingletonHolders
{
    internal static class PayloadDecryptor
    {
        internal static byte[] TryDecryptPayload(long key, Stream stream)
        {
            throw new InvalidOperationException("The hidden tables of LorlaLia.Reports.JobLayoutReport2 are not in the project.");
        }
    }
}
