/*
 * Its static constructor finds a manifest resource in this assembly and decodes it once into
 * PayloadBytes through ResourceDecoder.Decode, passing 97 as the first argument. GetValue calls in
 * other types read from this class.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Licensing
{
    internal sealed partial class EmbeddedPayload
    {
        internal static readonly byte[] PayloadBytes;
        internal readonly int PayloadSize;

        static EmbeddedPayload()
        {
            if (PayloadBytes == null)
            {
                string resourceName = "TWF4Q3V0LkxpY2Vuc2luZy5JbXBsZW1lbnRhdGlvbnMl";
                // The resource name is stored Base64-encoded and turned back into a UTF-8 string
                // before the lookup.
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                PayloadBytes = ResourceDecoder.Decode(97L, resourceStream);
            }
        }
    }
}
