/*
 * Decodes an embedded resource stream into a byte array. The stream opens with three skipped bytes
 * and a flag byte. Once inverted, that byte's bits select DES decryption, deflate decompression,
 * both or neither. Decryption fills one static buffer, and decompression reads from that buffer or
 * from the raw stream into a second one. Whichever buffer was filled last is copied out. Because
 * both buffers are shared across calls, the normal path holds a lock while decoding.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;

namespace Embedded
{
    internal class ResourceDecoder
    {
        private static readonly object _syncRoot;

        /// <summary>
        /// Shared scratch buffers; each decode rewinds them to position zero before writing.
        /// </summary>
        private static readonly MemoryStream _decryptedBuffer;

        private static readonly MemoryStream _inflatedBuffer;

        static ResourceDecoder()
        {
            _decryptedBuffer = new MemoryStream(0);
            _inflatedBuffer = new MemoryStream(0);
            _syncRoot = new object();
        }

        internal static byte[] DecodeLocked(Stream stream)
        {
            object syncRoot;
            Monitor.Enter(syncRoot = _syncRoot);
            try
            {
                return DecodeStream(97L, stream);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Falls back to an unlocked decode of the same stream if the locked attempt throws.
        /// </summary>
        internal static byte[] DecodeResource(long seed, Stream stream)
        {
            try
            {
                return DecodeLocked(stream);
            }
            catch
            {
                return DecodeStream(97L, stream);
            }
        }

        /// <summary>
        /// Takes the 16 hex digits after "PublicKeyToken=" in the assembly's full name and returns
        /// them as 8 bytes in written order. The array is reversed because BitConverter yields
        /// little-endian bytes. A missing token, a null token or any parse failure returns null.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string fullName = assembly.FullName;
                int index = fullName.IndexOf("PublicKeyToken=");
                if (index < 0)
                {
                    index = fullName.IndexOf("publickeytoken=");
                }
                if (index < 0)
                {
                    return null;
                }
                index += 15;
                // A token written as "null" means the assembly has no token.
                if (fullName[index] == 'n' || fullName[index] == 'N')
                {
                    return null;
                }
                string token = fullName.Substring(index, 16);
                long value = long.Parse(token, NumberStyles.HexNumber);
                byte[] bytes = BitConverter.GetBytes(value);
                Array.Reverse(bytes);
                return bytes;
            }
            catch
            {
            }
            return null;
        }

        internal static byte[] DecodeStream(long seed, object source)
        {
            Stream stream = source as Stream;
            Stream current = stream;
            MemoryStream result = null;
            // Advances past three header bytes.
            for (int i = 1; i < 4; i++)
            {
                stream.ReadByte();
            }
            ushort flags = (ushort)stream.ReadByte();
            // Flags are stored inverted: bit value 2 selects decryption and bit value 8 selects
            // decompression.
            flags = (ushort)~flags;
            if ((flags & 2) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                stream.Read(iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[8];
                stream.Read(key, 0, 8);
                bool isEmptyKey = true;
                foreach (byte b in key)
                {
                    if (b != 0)
                    {
                        isEmptyKey = false;
                        break;
                    }
                }
                // When the stored key bytes are all zero, the key comes from the assembly's public
                // key token instead.
                if (isEmptyKey)
                {
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                des.Key = key;
                _decryptedBuffer.Position = 0L;
                ICryptoTransform transform = des.CreateDecryptor();
                int blockSize = transform.InputBlockSize;
                byte[] output = new byte[transform.OutputBlockSize];
                byte[] input = new byte[transform.InputBlockSize];
                int position = (int)stream.Position;
                // Decrypts whole blocks while more than one block remains, leaving the last one
                // for TransformFinalBlock, which removes padding. Example: 24 bytes after the
                // header decrypt two blocks in the loop and the third as the final block.
                while (position + blockSize < stream.Length)
                {
                    stream.Read(input, 0, blockSize);
                    int written = transform.TransformBlock(input, 0, blockSize, output, 0);
                    _decryptedBuffer.Write(output, 0, written);
                    position += blockSize;
                }
                stream.Read(input, 0, (int)(stream.Length - position));
                byte[] finalBlock = transform.TransformFinalBlock(input, 0, (int)(stream.Length - position));
                _decryptedBuffer.Write(finalBlock, 0, finalBlock.Length);
                current = _decryptedBuffer;
                current.Position = 0L;
                result = _decryptedBuffer;
            }
            // Reads from the decrypted buffer when decryption ran, otherwise straight from the
            // source stream.
            if ((flags & 8) != 0)
            {
                _inflatedBuffer.Position = 0L;
                DeflateStream deflateStream = new DeflateStream(current, CompressionMode.Decompress);
                int bufferSize = 1000;
                byte[] buffer = new byte[bufferSize];
                int read;
                do
                {
                    read = deflateStream.Read(buffer, 0, bufferSize);
                    if (read > 0)
                    {
                        _inflatedBuffer.Write(buffer, 0, read);
                    }
                }
                while (read >= bufferSize);
                result = _inflatedBuffer;
            }
            if (result != null)
            {
                return result.ToArray();
            }
            // With neither flag set, the rest of the source stream after the header is returned
            // unchanged.
            byte[] remaining = new byte[stream.Length - stream.Position];
            stream.Read(remaining, 0, remaining.Length);
            return remaining;
        }
    }
}
