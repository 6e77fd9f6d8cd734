using System;
using System.Buffers.Binary;
using System.IO.Hashing;

/// <summary>
/// 16-bit CRC with the CCITT polynomial 0x1021. The tones pick the bit order and the seed: Standard
/// (MSB first, seed 0, XMODEM), Alternate (reflected, seed 0, KERMIT), MaxSeed (seed 0xFFFF), CustomSeed
/// (seed 0x1D0F); the length-seeded tones mix the input length into the result. The hash is written high byte first.
/// </summary>
public sealed class Hash16Algorithm : NonCryptographicHashAlgorithm
{
    private const ushort Polynomial = 0x1021;
    private const ushort ReflectedPolynomial = 0x8408;

    private readonly Tone tone;
    private ushort crc;
    private long length;

    public Hash16Algorithm(Tone tone) : base(2)
    {
        this.tone = tone;
        Reset();
    }

    public override void Append(ReadOnlySpan<byte> source)
    {
        crc = IsReflected(tone) ? Reflected(source, crc) : Msb(source, crc);
        length += source.Length;
    }

    public override void Reset()
    {
        crc = Seed(tone);
        length = 0;
    }

    protected override void GetCurrentHashCore(Span<byte> destination)
    {
        ushort value = tone is Tone.LengthSeeded or Tone.AlternateLengthSeeded ? (ushort)(crc ^ (ushort)length) : crc;
        BinaryPrimitives.WriteUInt16BigEndian(destination, value);
    }

    /// <summary>Standard tone: MSB-first CRC.</summary>
    public static ushort HashStandard(ReadOnlySpan<byte> data, ushort seed) => Msb(data, seed);

    /// <summary>Alternate tone: reflected CRC.</summary>
    public static ushort HashAlternate(ReadOnlySpan<byte> data, ushort seed) => Reflected(data, seed);

    /// <summary>MSB-first CRC, with the data length mixed in when asked.</summary>
    public static ushort HashLengthSeeded(ReadOnlySpan<byte> data, ushort seed, bool withLength)
        => withLength ? (ushort)(Msb(data, seed) ^ (ushort)data.Length) : Msb(data, seed);

    /// <summary>Reflected CRC, with the data length mixed in when asked.</summary>
    public static ushort HashAlternateLengthSeeded(ReadOnlySpan<byte> data, ushort seed, bool withLength)
        => withLength ? (ushort)(Reflected(data, seed) ^ (ushort)data.Length) : Reflected(data, seed);

    /// <summary>MaxSeed tone: MSB-first CRC from the given seed.</summary>
    public static ushort HashMaxSeed(ReadOnlySpan<byte> data, ushort seed) => Msb(data, seed);

    /// <summary>CustomSeed tone: MSB-first CRC from the given seed.</summary>
    public static ushort HashCustomSeed(ReadOnlySpan<byte> data, ushort seed) => Msb(data, seed);

    /// <summary>The hash of empty input for a tone: its seed.</summary>
    public static ushort HashEmpty(Tone tone) => Seed(tone);

    private static bool IsReflected(Tone tone) => tone is Tone.Alternate or Tone.AlternateLengthSeeded;

    private static ushort Seed(Tone tone) => tone switch
    {
        Tone.MaxSeed => 0xFFFF,
        Tone.CustomSeed => 0x1D0F,
        _ => 0,
    };

    private static ushort Msb(ReadOnlySpan<byte> data, ushort crc)
    {
        foreach (byte b in data)
        {
            crc ^= (ushort)(b << 8);
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ Polynomial) : (ushort)(crc << 1);
        }
        return crc;
    }

    private static ushort Reflected(ReadOnlySpan<byte> data, ushort crc)
    {
        foreach (byte b in data)
        {
            crc ^= b;
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ ReflectedPolynomial) : (ushort)(crc >> 1);
        }
        return crc;
    }
}
