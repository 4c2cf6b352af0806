using System;
using System.Text;

/// <summary>
/// Reads the tag-string files (*.eb) that name the sound folders and cue sheets. How they were
/// encoded is hidden code and is not worked out: Decode leaves the bytes as they are, so a file
/// written in the plain record form (16-bit length, tag, 16-bit length, value) reads as written.
/// </summary>
public static class TagStringDecoder
{
    public static void Decode(byte[] data)
    {
    }

    public static ushort ReadUInt16(byte[] data, int offset)
    {
        return BitConverter.ToUInt16(data, offset);
    }

    public static string ReadString(byte[] data, int offset, int length)
    {
        return Encoding.UTF8.GetString(data, offset, length);
    }
}
