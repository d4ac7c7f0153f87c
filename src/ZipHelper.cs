/*
 * Converts strings to and from Base64 text of GZip-compressed UTF-8 bytes, and null or empty input
 * gives an empty string either way. Decompressing needs text made by the compress side.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

public class ZipHelper
{
	public static string GZipCompressString(string rawString)
	{
		if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
		{
			return "";
		}
		byte[] rawData = Encoding.UTF8.GetBytes(rawString);
		return Convert.ToBase64String(Compress(rawData));
	}

	public static byte[] Compress(byte[] rawData)
	{
		MemoryStream ms = new MemoryStream();
		// leaveOpen is true so ms stays readable after Close, and Close must come first to flush
		// the final GZip data before ToArray.
		GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
		compressedzipStream.Write(rawData, 0, rawData.Length);
		compressedzipStream.Close();
		return ms.ToArray();
	}

	public static string GZipDecompressString(string zippedString)
	{
		if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
		{
			return "";
		}
		byte[] zippedData = Convert.FromBase64String(zippedString);
		return Encoding.UTF8.GetString(Decompress(zippedData));
	}

	public static byte[] Decompress(byte[] zippedData)
	{
		GZipStream compressedzipStream = new GZipStream(new MemoryStream(zippedData), CompressionMode.Decompress);
		MemoryStream outBuffer = new MemoryStream();
		byte[] block = new byte[1024];
		while (true)
		{
			// Reads 1024-byte blocks until Read returns 0 at the end of the stream.
			int bytesRead = compressedzipStream.Read(block, 0, block.Length);
			if (bytesRead <= 0)
			{
				break;
			}
			else
			{
				outBuffer.Write(block, 0, bytesRead);
			}
		}
		compressedzipStream.Close();
		return outBuffer.ToArray();
	}
}
