// The stand-in for the game's web servers: blank white PNG pictures (flags, promo images).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GameServer
{
	internal static class BlankPng
	{
		private static readonly object mLock = new object();
		private static readonly Dictionary<long, byte[]> mCache = new Dictionary<long, byte[]>();
		private static readonly uint[] mCrcTable = MakeCrcTable();

		// A white opaque picture of the size, 8-bit RGBA.
		public static byte[] Get (int aWidth, int aHeight)
		{
			long lKey = ((long)aWidth << 32) | (uint)aHeight;
			lock (mLock)
			{
				byte[] lBytes;
				if (!mCache.TryGetValue(lKey, out lBytes))
				{
					lBytes = Encode(aWidth, aHeight);
					mCache[lKey] = lBytes;
				}
				return lBytes;
			}
		}

		private static byte[] Encode (int aWidth, int aHeight)
		{
			int lRowLength = 1 + aWidth * 4;
			byte[] lRaw = new byte[lRowLength * aHeight];
			for (int lRow = 0; lRow < aHeight; lRow++)
			{
				int lStart = lRow * lRowLength;
				lRaw[lStart] = 0;
				for (int lByte = 1; lByte < lRowLength; lByte++)
				{
					lRaw[lStart + lByte] = 255;
				}
			}

			byte[] lCompressed;
			using (MemoryStream lZipped = new MemoryStream())
			{
				using (ZLibStream lZlib = new ZLibStream(lZipped, CompressionLevel.Optimal, true))
				{
					lZlib.Write(lRaw, 0, lRaw.Length);
				}
				lCompressed = lZipped.ToArray();
			}

			byte[] lHeader = new byte[13];
			WriteBigEndian(lHeader, 0, (uint)aWidth);
			WriteBigEndian(lHeader, 4, (uint)aHeight);
			lHeader[8] = 8;
			lHeader[9] = 6;
			lHeader[10] = 0;
			lHeader[11] = 0;
			lHeader[12] = 0;

			using (MemoryStream lPng = new MemoryStream())
			{
				lPng.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				WriteChunk(lPng, "IHDR", lHeader);
				WriteChunk(lPng, "IDAT", lCompressed);
				WriteChunk(lPng, "IEND", new byte[0]);
				return lPng.ToArray();
			}
		}

		private static void WriteChunk (Stream aStream, string aType, byte[] aData)
		{
			byte[] lNumber = new byte[4];
			WriteBigEndian(lNumber, 0, (uint)aData.Length);
			aStream.Write(lNumber, 0, 4);

			byte[] lTypeAndData = new byte[4 + aData.Length];
			Encoding.ASCII.GetBytes(aType, 0, 4, lTypeAndData, 0);
			aData.CopyTo(lTypeAndData, 4);
			aStream.Write(lTypeAndData, 0, lTypeAndData.Length);

			WriteBigEndian(lNumber, 0, Crc32(lTypeAndData));
			aStream.Write(lNumber, 0, 4);
		}

		private static void WriteBigEndian (byte[] aBuffer, int aOffset, uint aValue)
		{
			aBuffer[aOffset] = (byte)(aValue >> 24);
			aBuffer[aOffset + 1] = (byte)(aValue >> 16);
			aBuffer[aOffset + 2] = (byte)(aValue >> 8);
			aBuffer[aOffset + 3] = (byte)aValue;
		}

		private static uint Crc32 (byte[] aBytes)
		{
			uint lCrc = 0xFFFFFFFFu;
			for (int lIndex = 0; lIndex < aBytes.Length; lIndex++)
			{
				lCrc = mCrcTable[(lCrc ^ aBytes[lIndex]) & 0xFF] ^ (lCrc >> 8);
			}
			return lCrc ^ 0xFFFFFFFFu;
		}

		private static uint[] MakeCrcTable ()
		{
			uint[] lTable = new uint[256];
			for (uint lIndex = 0; lIndex < 256; lIndex++)
			{
				uint lValue = lIndex;
				for (int lBit = 0; lBit < 8; lBit++)
				{
					lValue = (lValue & 1) != 0 ? 0xEDB88320u ^ (lValue >> 1) : lValue >> 1;
				}
				lTable[lIndex] = lValue;
			}
			return lTable;
		}
	}
}
