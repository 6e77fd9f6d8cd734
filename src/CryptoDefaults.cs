using System;

/// <summary>Defaults of the program's symmetric decryption.</summary>
public static class CryptoDefaults
{
    /// <summary>The initialisation vector: one zeroed block of 16 bytes.</summary>
    public static ReadOnlySpan<byte> InitVector => new byte[16];
}
