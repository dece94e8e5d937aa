/*
 * Turns an embedded resource stream into plain bytes. A flag byte in its header selects DES
 * decryption, deflate decompression, both or neither. Decode is the entry point the other loaders
 * call. It runs DecodeCore under a lock through DecodeLocked, because DecodeCore writes into two
 * static MemoryStreams that every call shares. GetPublicKeyToken supplies the DES key in one
 * header case.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Security.Cryptography;
namespace Bootstrap {
	internal class ResourceDecoder
	{
	    /// <summary>
	    /// Returns the 16 hex digits after "PublicKeyToken=" as 8 bytes in written order, for
	    /// example "0123456789abcdef" becomes 01 23 … EF. Parsing to a long and converting yields
	    /// little-endian bytes, so Array.Reverse restores the order. Returns null if there is no
	    /// token, if the token is "null", or if parsing fails.
	    /// </summary>
	    private static byte[] GetPublicKeyToken(Assembly assembly) {
	        try {
	            string fullName = assembly.FullName;
	            int num = fullName.IndexOf("PublicKeyToken=");
	            if (num < 0) {
	                num = fullName.IndexOf("publickeytoken=");
	            }

	            if (num < 0) {
	                return null;
	            }

	            // 15 is the length of "PublicKeyToken=". An 'n' here means the name reads "null".
	            num += 15;
	            if (fullName[num] == 'n' || fullName[num] == 'N') {
	                return null;
	            }

	            string text = fullName.Substring(num, 16);
	            long num2 = long.Parse(text, NumberStyles.HexNumber);
	            byte[] array = BitConverter.GetBytes(num2);
	            Array.Reverse(array);
	            return array;
	        }
	        catch {
	            // ignored
	        }

	        return null;
	    }

		/// <summary>
		/// Serialises DecodeLocked, since every decode reuses the shared buffers.
		/// </summary>
		private static readonly object syncRoot = new object();

		private static readonly int decryptedCapacity;

		private static readonly int inflatedCapacity;

		private static readonly MemoryStream decryptedBuffer;

		private static readonly MemoryStream inflatedBuffer;

		static ResourceDecoder()
		{
			ResourceDecoder.decryptedBuffer = null;
			ResourceDecoder.inflatedBuffer = null;
			ResourceDecoder.decryptedCapacity = int.MaxValue;
			ResourceDecoder.inflatedCapacity = int.MinValue;
			ResourceDecoder.decryptedBuffer = new MemoryStream(0);
			ResourceDecoder.inflatedBuffer = new MemoryStream(0);
		}

		internal static byte[] DecodeLocked(Stream source)
		{
			object obj;
			Monitor.Enter(obj = ResourceDecoder.syncRoot);
			byte[] result;
			try
			{
				result = ResourceDecoder.DecodeCore(97L, source);
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return result;
		}

		internal static byte[] Decode(long key, Stream source)
		{
			byte[] result;
			try
			{
				result = ResourceDecoder.DecodeLocked(source);
			}
			catch
			{
				result = ResourceDecoder.DecodeCore(97L, source);
			}
			return result;
		}

		internal static byte[] DecodeCore(long key, object source)
		{
			Stream stream = source as Stream;
			Stream stream2 = stream;
			MemoryStream memoryStream = null;
			// Skips three header bytes. The fourth byte is inverted to give the flags: 2 means
			// encrypted and 8 means compressed. For example, a stored 0xF5 inverts to low bits
			// 0x0A, which sets both flags. If the stream has ended, ReadByte returns -1 and no
			// flags are set.
			for (int i = 1; i < 4; i++)
			{
				stream.ReadByte();
			}
			ushort num = (ushort)stream.ReadByte();
			num = (ushort)~num;
			// The header continues with an 8-byte IV and then an 8-byte key. An all-zero key is
			// replaced with the assembly's token.
			if ((num & 2) != 0)
			{
				DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
				byte[] array = new byte[8];
				int num2 = stream.Read(array, 0, 8);
				descryptoServiceProvider.IV = array;
				byte[] array2 = new byte[8];
				int num3 = stream.Read(array2, 0, 8);
				bool flag = true;
				byte[] array3 = array2;
				for (int j = 0; j < array3.Length; j++)
				{
					if (array3[j] != 0)
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					array2 = ResourceDecoder.GetPublicKeyToken(Assembly.GetExecutingAssembly());
				}
				descryptoServiceProvider.Key = array2;
				if (object.ReferenceEquals(ResourceDecoder.decryptedBuffer, null))
				{
					if (ResourceDecoder.decryptedCapacity == int.MaxValue)
					{
						ResourceDecoder.decryptedBuffer.Capacity = (int)stream.Length;
					}
					else
					{
						ResourceDecoder.decryptedBuffer.Capacity = ResourceDecoder.decryptedCapacity;
					}
				}
				ResourceDecoder.decryptedBuffer.Position = 0L;
				ICryptoTransform cryptoTransform = descryptoServiceProvider.CreateDecryptor();
				int inputBlockSize = cryptoTransform.InputBlockSize;
				int outputBlockSize = cryptoTransform.OutputBlockSize;
				byte[] array4 = new byte[cryptoTransform.OutputBlockSize];
				byte[] array5 = new byte[cryptoTransform.InputBlockSize];
				// Only whole blocks go through TransformBlock while more than one block remains,
				// so the padded last block always reaches TransformFinalBlock. For example, at
				// position 20 with length 60, blocks at 20 through 44 are transformed and the
				// bytes from 52 to 60 are finalised.
				int num4 = (int)stream.Position;
				while ((long)(num4 + inputBlockSize) < stream.Length)
				{
					int num5 = stream.Read(array5, 0, inputBlockSize);
					int count = cryptoTransform.TransformBlock(array5, 0, inputBlockSize, array4, 0);
					ResourceDecoder.decryptedBuffer.Write(array4, 0, count);
					num4 += inputBlockSize;
				}
				int num6 = stream.Read(array5, 0, (int)(stream.Length - (long)num4));
				byte[] array6 = cryptoTransform.TransformFinalBlock(array5, 0, (int)(stream.Length - (long)num4));
				ResourceDecoder.decryptedBuffer.Write(array6, 0, array6.Length);
				stream2 = ResourceDecoder.decryptedBuffer;
				stream2.Position = 0L;
				memoryStream = ResourceDecoder.decryptedBuffer;
			}
			// Inflates either the decrypted buffer or the raw stream from its current position.
			if ((num & 8) != 0)
			{
				if (object.ReferenceEquals(ResourceDecoder.inflatedBuffer, null))
				{
					if (ResourceDecoder.inflatedCapacity == int.MinValue)
					{
						ResourceDecoder.inflatedBuffer.Capacity = (int)stream2.Length * 2;
					}
					else
					{
						ResourceDecoder.inflatedBuffer.Capacity = ResourceDecoder.inflatedCapacity;
					}
				}
				ResourceDecoder.inflatedBuffer.Position = 0L;
				DeflateStream deflateStream = new DeflateStream(stream2, CompressionMode.Decompress);
				int num7 = 1000;
				byte[] buffer = new byte[num7];
				int count2;
				do
				{
					count2 = deflateStream.Read(buffer, 0, num7);
					if (count2 > 0)
					{
						ResourceDecoder.inflatedBuffer.Write(buffer, 0, count2);
					}
				}
				while (count2 >= num7);
				memoryStream = ResourceDecoder.inflatedBuffer;
			}
			// With no flags set, the bytes after the 4-byte header are returned unchanged.
			if (!object.ReferenceEquals(memoryStream, null))
			{
				return memoryStream.ToArray();
			}
			byte[] array7 = new byte[stream.Length - stream.Position];
			int num8 = stream.Read(array7, 0, array7.Length);
			return array7;
		}
	}
}
