/*
 * Supplies the string store used by the other files. On first use it opens a named manifest
 * resource of the running assembly, skips its header, optionally DES-decrypts and optionally
 * inflates the rest, and keeps the resulting bytes in memory. ResolveString then reads a
 * length-prefixed UTF-16 string at a byte offset in that buffer. Decoding writes into two shared
 * static MemoryStreams and runs under one lock.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace EmbeddedAssemblies
{
    internal class StringResolver
    {
        /// <summary>
        /// Filled once by the static constructor; every ResolveString offset indexes into it.
        /// </summary>
        internal readonly static byte[] stringData;
        static StringResolver()
        {
            if (stringData == null)
            {
                String n = "TWF4Q3V0LkRvbWFpbi5DdXN0b21lcnMk";
                byte[] b = System.Convert.FromBase64String(n);
                n = Encoding.UTF8.GetString(b, 0, b.Length);
                // The resource name is stored Base64-encoded and is turned back into UTF-8 text
                // before the lookup.
                Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(n);
                stringData = ResourceDecompressor.ReadResourceBytes(97L, s);
            }
        }
        internal static String ResolveString(Int32 offset)
        {
            Int32 l = 0;
            // The length prefix takes 1, 2 or 4 big-endian bytes, chosen by the top bits of the
            // first byte: 0xxxxxxx is a single byte, 10xxxxxx plus one more byte gives 14 bits,
            // and 11xxxxxx plus three more bytes gives 30 bits; for example 0x81 0x04 gives (0x01
            // << 8) | 0x04 = 260.
            if ((stringData[offset] & 0x80) == 0)
            {
                l = stringData[offset];
                offset += 1;
            }
            else if ((stringData[offset] & 0x40) == 0)
            {
                l = (stringData[offset] & ~0x80) << 8;
                l |= stringData[offset + 1];
                offset += 2;
            }
            else
            {
                l = (stringData[offset] & ~0xC0) << 24;
                l |= stringData[offset + 1] << 16;
                l |= stringData[offset + 2] << 8;
                l |= stringData[offset + 3];
                offset += 4;
            }
            if (l < 1)
                return String.Empty;
            // l counts bytes, so a string of n characters has a prefix of 2n; interning makes
            // repeated lookups share one instance.
            String ret = Encoding.Unicode.GetString(stringData, offset, l);
            return String.Intern(ret);
        }
    }
    internal class ResourceDecompressor
    {
        private static readonly Object syncRoot;
        //-- decompressed memory streams
        private static readonly MemoryStream decryptBuffer;
        private static readonly MemoryStream inflateBuffer;

        static ResourceDecompressor()
        {
            decryptBuffer = null;
            inflateBuffer = null;
            decryptBuffer = new MemoryStream(0);
            inflateBuffer = new MemoryStream(0);
            syncRoot = new Object();
        }
        /// <summary>
        /// Parses the 16 hex digits after "PublicKeyToken=" in the assembly's full name into 8
        /// bytes, reversing BitConverter's little-endian output to keep the text's byte order; an
        /// absent or "null" token, or any parse error, gives null.
        /// </summary>
        private static Byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                String fn = assembly.FullName;
                Int32 pos = fn.IndexOf("PublicKeyToken=");
                if (pos < 0)
                    pos = fn.IndexOf("publickeytoken=");
                if (pos < 0) return null;
                pos += 15;
                if (fn[pos] == 'n' || fn[pos] == 'N') return null;
                String pkt = fn.Substring(pos, 16);
                Int64 ret = Int64.Parse(pkt, System.Globalization.NumberStyles.HexNumber);
                var pktBytes = BitConverter.GetBytes(ret);
                System.Array.Reverse(pktBytes);
                return pktBytes;
            }
            catch
            {
            }
            return null;
        }
        internal static Byte[] ReadLocked(Stream stream)
        {
            // The lock keeps concurrent decodes from interleaving their writes into the shared
            // static buffers.
            lock (syncRoot)
            {
                return DecodeResource(97L, stream);
            }
        }
        internal static Byte[] ReadResourceBytes(Int64 key, Stream stream)
        {
            try
            {
                return ReadLocked(stream);
            }
            catch
            {
                return DecodeResource(97L, stream);
            }
        }
        internal static Byte[] DecodeResource(Int64 key, Object source)
        {
            Stream stream = source as Stream;
            Stream a = stream;
            MemoryStream r = null;
            // Three header bytes are skipped; the fourth, bitwise inverted, holds flags: 0x02
            // means encrypted and 0x08 means compressed.
            for (Int32 i = 1; i < 4; i++) stream.ReadByte();

            ushort cmp = (ushort)stream.ReadByte();
            cmp = (ushort)~cmp;

            if ((cmp & 0x02) != 0)
            {
                DESCryptoServiceProvider d = new DESCryptoServiceProvider();
                Byte[] iv = new Byte[8];
                stream.Read(iv, 0, 8);
                d.IV = iv;
                Byte[] bti = new Byte[8];
                stream.Read(bti, 0, 8);

                Boolean fsNull = true;
                foreach (Byte b in bti) if (b != 0x00) { fsNull = false; break; }
                // An all-zero stored key means the assembly's public key token is used as the DES
                // key instead.
                if (fsNull)
                    bti = GetPublicKeyToken(Assembly.GetExecutingAssembly());

                d.Key = bti;

                decryptBuffer.Position = 0L;

                var transform = d.CreateDecryptor();
                Int32 inputBlockSize = transform.InputBlockSize;
                Byte[] outb = new Byte[transform.OutputBlockSize];
                Byte[] inb = new Byte[transform.InputBlockSize];

                Int32 num = (Int32)stream.Position;
                Int32 outl;
                // Full blocks go through TransformBlock only while more bytes remain after them,
                // so the last block always goes to TransformFinalBlock, which strips the padding;
                // with 24 ciphertext bytes, two blocks loop and the final 8 finish.
                for (; num + inputBlockSize < stream.Length; num += inputBlockSize)
                {
                    stream.Read(inb, 0, inputBlockSize);
                    outl = transform.TransformBlock(inb, 0, inputBlockSize, outb, 0);
                    decryptBuffer.Write(outb, 0, outl);
                }

                stream.Read(inb, 0, (Int32)(stream.Length - num));
                Byte[] dta = transform.TransformFinalBlock(inb, 0, (Int32)(stream.Length - num));
                decryptBuffer.Write(dta, 0, dta.Length);

                a = decryptBuffer;
                a.Position = 0L;
                r = decryptBuffer;
            }

            // check if remainder is compressed
            if ((cmp & 0x08) != 0)
            {
                inflateBuffer.Position = 0L;

                // Inflation reads from the decrypted buffer when the encrypted flag was set, and
                // otherwise straight from the resource stream.
                DeflateStream ds = new DeflateStream(a, CompressionMode.Decompress);
                Int32 cb = 1000, sz;
                Byte[] ba = new Byte[cb];
                do
                {
                    sz = ds.Read(ba, 0, cb);

                    if (sz > 0)
                        inflateBuffer.Write(ba, 0, sz);
                }
                while (sz >= cb);

                r = inflateBuffer;
            }

            if (r != null)
                return r.ToArray();

            // With neither flag set, the bytes after the flag byte are returned unchanged.
            Byte[] outd = new Byte[stream.Length - stream.Position];
            stream.Read(outd, 0, outd.Length);
            return outd;
        }
    }
}
