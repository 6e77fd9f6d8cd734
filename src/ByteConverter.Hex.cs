using System;

public static partial class ByteConverter
{
    /// <summary>The bytes that a text of hex digits (two per byte) spells.</summary>
    public static byte[] ToBytes(string hex) => Convert.FromHexString(hex ?? "");
}
