/*
 * Turns an embedded resource blob into a byte array and reads length-prefixed UTF-16 strings from
 * it. The string table's static constructor loads the blob through DecodeWithFallback, which locks
 * around DecodeResource because its decryption and inflation buffers are shared static streams.
 */
using System;
using System.Resources;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security.Cryptography;


namespace Embedded {
	static class ResourceBlobReader
	{
		static private object objLock_1=new Object();
		static private int TSize1= int.MaxValue;
		static private int TSize2= int.MinValue;
		static private MemoryStream ms;
		static private MemoryStream ms2=null;
		
		
		static ResourceBlobReader()
		{
			ms=new MemoryStream(0);
			ms2=new MemoryStream(0);
			objLock_1=new Object();

		}		
		/// <summary>
		/// Parses the 16 hex digits after "PublicKeyToken=" (15 characters, hence index+=15) in the
		/// full name; a value starting with n, or any exception, yields null.
		/// </summary>
		static byte [] GetPublicKeyToken(Assembly objAssembly)
		{
			try
			{
				string FullName=objAssembly.FullName; 
				int index;
				index=FullName.IndexOf("PublicKeyToken=");
				if (index<0)
					index=FullName.IndexOf("publickeytoken=");
				
				if (index<0)
					return null;
				
				index+=15;
				if (FullName[index]=='n' || FullName[index]=='N')// Null if not signed
					return null;

				string PublicKey=FullName.Substring (index,16);
				
				long data = Int64.Parse(PublicKey, System.Globalization.NumberStyles.HexNumber);
				// BitConverter writes the low byte first on little-endian machines, so reversing
				// restores text order: 0102030405060708 becomes bytes 01 through 08.
				byte [] res=BitConverter.GetBytes(data);
				Array.Reverse(res);
				
				return res;
			}
			catch 
			{
			}

			return null;
		}
		
		internal static byte [] DecodeSynchronized(Stream s1)
		{
			lock (objLock_1)
			{
				return DecodeResource(97 ,s1 );
			}
			
		}
			
		internal static byte [] DecodeWithFallback(long l1,Stream s1)
		{
			try
			{
				return DecodeSynchronized(s1);	
			}
			catch
			{
				return DecodeResource(97 ,s1 );
			}
			
		}
		

		internal static byte [] DecodeResource(long magic,Object InpObj)
		{
			Stream s=InpObj as Stream;
			Stream st=s;
			MemoryStream result=null;
			// Skip magic number
			for (int i=1;i<4;i++)
			{
				int a=s.ReadByte();				
			}

			
			// After the three skipped bytes comes a flag byte stored inverted; after
			// complementing, bit 0x2 marks DES encryption and bit 0x8 deflate compression, either
			// or both.
			ushort l1=(ushort)s.ReadByte();
			l1=(ushort)~l1;
			if ((l1&0x2)!=0) // test encrypted
			{
			    DESCryptoServiceProvider dm=new DESCryptoServiceProvider();
			    // Eight IV bytes then eight key bytes follow; an all-zero key is replaced by the
			    // assembly's public key token.
			    byte [] iv=new byte [8];	
			    int a1=s.Read(iv,0,8);				
			    dm.IV=iv;
			    
			    byte []key=new byte [8];	
			    int a=s.Read(key,0,8);
			    
			    bool IsZero=true;
			    
			    foreach (byte k in key)
			    {
				if (k!=0) {
					IsZero=false;
					break;
				}
			    }
			    
			    if (IsZero)
			    	key=GetPublicKeyToken(Assembly.GetExecutingAssembly());
			    
			    dm.Key=key;				
				
				
				if (ms==null)
					if (TSize1==int.MaxValue)
						ms.Capacity=(int)s.Length;
				else
					ms.Capacity=TSize1;
				
				ms.Position=0;
				ICryptoTransform ct=dm.CreateDecryptor();

				int InputBlockSize=ct.InputBlockSize;
				int OutputBlockSize=ct.OutputBlockSize;
				
				byte [] w=new byte [ct.OutputBlockSize];
				byte [] b=new byte [ct.InputBlockSize];
				long st_pos=s.Position;
				
				// All blocks but the last go through TransformBlock and the last always reaches
				// TransformFinalBlock, which removes padding: with 24 bytes left, 16 loop and 8
				// finish here.
				while (st_pos+InputBlockSize<s.Length)
				{
					int w1=s.Read(b,0,InputBlockSize);
					int m=ct.TransformBlock(b,0,InputBlockSize,w,0);
					ms.Write(w,0,m);
					st_pos+=InputBlockSize;				
				}
				
				int w2=s.Read(b,0,(int)(s.Length-st_pos));
				byte [] par2=ct.TransformFinalBlock(b,0,(int)(s.Length-st_pos));
				ms.Write(par2,0,par2.Length);
				st=ms;
				st.Position=0;								
			    result=ms;
			}
			
			if ((l1&0x8)!=0)
			{
				if (ms2==null)
					if (TSize2==int.MinValue)
						ms2.Capacity=unchecked((int)st.Length*2);
					else
						ms2.Capacity=TSize2;

							
				ms2.Position=0;
				// Inflates st, the decrypted buffer or the raw stream, in 1000-byte chunks until a
				// read returns fewer than 1000 bytes.
				DeflateStream ds= new DeflateStream(st, CompressionMode.Decompress);		
				int blockSize=1000;
				byte [] buff=new byte [blockSize];
				int r;

				do 
				{
					r= ds.Read(buff,0,blockSize);
					if (r>0)
						ms2.Write(buff,0,r);
				}while (r>=blockSize);
				result=ms2;
			}
			
			if (result!=null)
				return result.ToArray();
			
			// With neither flag set, everything after the flag byte is returned unchanged.
			byte [] ret=new byte[s.Length-s.Position];
			int t=s.Read(ret,0,ret.Length);
			return ret;
		}
	}

	static class EncodedStringTable
	{
		static public readonly byte[] stringData;
		static EncodedStringTable()
		{
			if (stringData==null)
			{
				string s1="TWF4Q3V0Lkxhbmd1YWdlcyQ=";
				byte[] a=Convert.FromBase64String (s1);
				s1=System.Text.Encoding.UTF8.GetString (a,0,a.Length);
				Stream st=Assembly.GetExecutingAssembly().GetManifestResourceStream (s1);
				stringData=ResourceBlobReader.DecodeWithFallback(0x61 ,st);
			}
		}
		/// <summary>
		/// A big-endian length prefix sits at the offset: top bit clear means one byte (0–127), 10
		/// two bytes holding 14 bits, 11 four bytes holding 30 bits; 0x81 0x04 gives 260 bytes, 130
		/// UTF-16 characters.
		/// </summary>
		static internal string ReadString(int IndexInd)
		{
		int t;

		if ((stringData[IndexInd] & 128)==0)
		{
			t=stringData[IndexInd];
			IndexInd++;
		}
		else if ((stringData[IndexInd] & 64)==0)
		{
			t=(stringData[IndexInd] & 0x7F)<<8;
			t|=stringData[IndexInd+1];
			IndexInd+= 2;
		}
		else 
		{
			t=(stringData[IndexInd] & 0x3F)<<24;
			t|=stringData[IndexInd+1]<<16;
			t|=stringData[IndexInd+2]<<8;
			t|=stringData[IndexInd+3];
			IndexInd+=4;
		}

		if (t<1)
			return "";

		string res=System.Text.Encoding.Unicode.GetString(stringData,IndexInd,t);
		return System.String.Intern(res);
		}
	}



}
