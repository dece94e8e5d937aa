/*
 * Its static constructor prepares the shared static state for decoding. That state is a pair of
 * zero-capacity input and output memory streams, int.MinValue and int.MaxValue as bounds, and a
 * lock object.
 */
using System.IO;

namespace Licensing
{
    internal sealed partial class ResourceDecoder
    {
        private static readonly object SyncRoot;
        private static readonly int UpperBound;
        private static readonly int LowerBound;
        private static readonly MemoryStream InputStream;
        private static readonly MemoryStream OutputStream;
        private static readonly byte Seed;

        static ResourceDecoder()
        {
            InputStream = new MemoryStream();
            OutputStream = new MemoryStream();
            UpperBound = int.MaxValue;
            LowerBound = int.MinValue;
            InputStream = new MemoryStream(0);
            OutputStream = new MemoryStream(0);
            SyncRoot = new object();
        }
    }
}
