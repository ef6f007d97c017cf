using System.IO;
using System.Text;
using System;
using UnityEngine;

public static class Utils
{
    // Reads a string from the BinaryReader with the format <uint (4 byte) size> <byte[] (with length size) data containing utf-8 encoded string>
    public static string ReadCustomString(this BinaryReader reader)
    {
        // The size prefix is read little-endian, as BinaryReader always does, and cast to int
        // before the bytes are read.
        int len = (int)reader.ReadUInt32();
        var bytes = reader.ReadBytes(len);
        return Encoding.UTF8.GetString(bytes);
    }

    public static void CopyToStream(Stream src, Stream dst, byte[] buffer, int numBytes)
    {
        // Loops until numBytes are copied, because Read may return fewer bytes than requested; a
        // source that ends first throws EndOfStreamException.
        while (numBytes > 0)
        {
            // Each pass moves at most one buffer's worth of bytes, so any buffer size works.
            var readSize = Math.Min(buffer.Length, numBytes);
            var read = src.Read(buffer, 0, readSize);
            if (read == 0)
                throw new EndOfStreamException();
            dst.Write(buffer, 0, read);
            numBytes -= read;
        }
    }

}
