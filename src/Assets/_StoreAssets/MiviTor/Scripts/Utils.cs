/*
 * Reads length-prefixed UTF-8 strings and copies a counted number of bytes between streams.
 */
using System.Text;
using System.IO;
using System;


public static class Utils
{

	public static string ReadCustomString (this BinaryReader	reader)
	{
		
		int length = (int)reader.ReadUInt32 ();
		byte[] buffer = reader.ReadBytes (length);
		return Encoding.UTF8.GetString (buffer);
	}

	public static void CopyToStream (Stream src, Stream dst, byte[] buffer, int numBytes)
	{
		// Copies in chunks of buffer size and stops early when src returns nothing; 10000 bytes
		// with a 4096 buffer go 4096, 4096, 1808.
		while (numBytes > 0) {
			int read = Math.Min (buffer.Length, numBytes);
			int got = src.Read (buffer, 0, read);
			if (got <= 0) {
				break;
			}
			dst.Write (buffer, 0, got);
			numBytes -= got;
		}
	}
}
