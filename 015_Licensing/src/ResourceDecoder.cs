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
            InputStream = MemoryStreamHolder.Stream;
            OutputStream = MemoryStreamHolder.Stream;
            UpperBound = int.MaxValue;
            LowerBound = int.MinValue;
            InputStream = StreamFactory.Invoke(0);
            OutputStream = StreamFactory.Invoke(0);
            SyncRoot = SyncLockFactory.Invoke();
        }
    }
}
