/*
 * Its static constructor reads a second manifest resource, whose name is stored Base64-encoded,
 * and decodes it once into ResourceBytes with ResourceDecoder.Decode and 97 as the first argument.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Licensing
{
    internal sealed partial class ResourceStore
    {
        internal static readonly byte[] ResourceBytes;

        static ResourceStore()
        {
            if (ResourceBytes == null)
            {
                string resourceName = "TWF4Q3V0LkxpY2Vuc2luZy5JbXBsZW1lbnRhdGlvbnMk";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                // GetManifestResourceStream returns null when no resource has this name, and that
                // null is handed on to Decode unchanged.
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                ResourceBytes = ResourceDecoder.Decode(97L, resourceStream);
            }
        }
    }
}
