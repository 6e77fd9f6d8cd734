using System;
using System.IO.Hashing;

/// <summary>
/// 8-bit CRC with the polynomial 0x07 (CRC-8/SMBUS when the seed is 0).
/// </summary>
public sealed class Hash8Algorithm : NonCryptographicHashAlgorithm
{
    private const byte Polynomial = 0x07;

    private byte crc;

    public Hash8Algorithm() : base(1)
    {
    }

    public override void Append(ReadOnlySpan<byte> source) => crc = HashToByte(source, crc);

    public override void Reset() => crc = 0;

    protected override void GetCurrentHashCore(Span<byte> destination) => destination[0] = crc;

    /// <summary>The CRC of the data, starting from the seed.</summary>
    public static byte HashToByte(ReadOnlySpan<byte> data, byte seed)
    {
        byte value = seed;
        foreach (byte b in data)
        {
            value ^= b;
            for (int bit = 0; bit < 8; bit++)
                value = (value & 0x80) != 0 ? (byte)((value << 1) ^ Polynomial) : (byte)(value << 1);
        }
        return value;
    }
}
