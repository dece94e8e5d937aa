// Stand-in halves of the readers of this assembly's hidden resources (its string table and data table). Those
// blobs are not in the project, so they decode nothing and fail as reading a missing blob would.
using System;
using System.IO;

namespace Licensing
{
    internal sealed partial class ResourceDecoder
    {
        internal static byte[] Decode(long key, Stream stream)
        {
            throw new InvalidOperationException("The hidden resources of this assembly are not in the project.");
        }
    }

    internal sealed partial class ResourceStore
    {
        internal static string GetString(int offset)
        {
            throw new InvalidOperationException("The hidden resources of this assembly are not in the project.");
        }
    }

    internal sealed partial class EmbeddedPayload
    {
        internal static int GetValue(int offset)
        {
            throw new InvalidOperationException("The hidden resources of this assembly are not in the project.");
        }
    }
}
