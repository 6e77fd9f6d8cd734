using System;
using System.Runtime.InteropServices;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;

/// <summary>
/// BLAKE2b (StatusCode2.VariantA / Blake2b): digests of 1 to 64 bytes, 64 when no size is given.
/// </summary>
public static class HashVariantA
{
    public static InlineBuffers Create(int size) => new(new Blake2bDigest(Math.Clamp(size > 0 ? size : 64, 1, 64) * 8));

    public static byte[] HashData(int size, ReadOnlySpan<byte> data) => BlakeDigests.Hash(Create(size).Digest, data);
}

/// <summary>
/// BLAKE2s (StatusCode2.Blake2 / Blake2s): digests of 1 to 32 bytes, 32 when no size is given.
/// </summary>
public static class Blake2Factory
{
    public static Blake2Variant Create(int size) => new(new Blake2sDigest(Math.Clamp(size > 0 ? size : 32, 1, 32) * 8));

    public static byte[] HashData(int size, ReadOnlySpan<byte> data) => BlakeDigests.Hash(Create(size).Digest, data);
}

/// <summary>
/// BLAKE3 (StatusCode2.Blake3): 32-byte digests, or as many bytes as asked.
/// </summary>
public static class Blake3Factory
{
    public static Blake3Variant Create() => new(new Blake3Digest(256));

    public static byte[] HashData(int size, ReadOnlySpan<byte> data)
    {
        Blake3Digest digest = new(256);
        digest.BlockUpdate(data);
        byte[] hash = new byte[size > 0 ? size : 32];
        digest.OutputFinal(hash, 0, hash.Length);
        return hash;
    }
}

/// <summary>
/// A BLAKE2s hasher that HashHelper feeds from a stream (Fill) and reads out (TryReadInt).
/// </summary>
public struct Blake2Variant : IBufferReader
{
    internal Blake2Variant(Blake2sDigest digest) => Digest = digest;

    internal IDigest Digest { get; }

    public void Fill<T>(Span<T> buffer) where T : struct => BlakeDigests.Append(Digest, buffer);

    public bool TryReadInt(Span<byte> buffer, out int value) => BlakeDigests.TryFinish(Digest, buffer, out value);
}

/// <summary>
/// A BLAKE3 hasher that HashHelper feeds from a stream (Fill) and reads out (TryReadInt); it fills the whole destination.
/// </summary>
public struct Blake3Variant : IBufferReader
{
    private readonly Blake3Digest digest;

    internal Blake3Variant(Blake3Digest digest) => this.digest = digest;

    public void Fill<T>(Span<T> buffer) where T : struct => BlakeDigests.Append(digest, buffer);

    public bool TryReadInt(Span<byte> buffer, out int value)
    {
        value = buffer.Length;
        if (buffer.IsEmpty)
            return false;
        byte[] hash = new byte[buffer.Length];
        digest.OutputFinal(hash, 0, hash.Length);
        hash.CopyTo(buffer);
        return true;
    }
}

/// <summary>
/// The BLAKE2b hasher part of InlineBuffers (HashVariantA.Create).
/// </summary>
public partial struct InlineBuffers
{
    private readonly IDigest digest;

    internal InlineBuffers(Blake2bDigest digest) : this() => this.digest = digest;

    internal IDigest Digest => digest;

    public void Fill<T>(Span<T> buffer) where T : struct => BlakeDigests.Append(digest, buffer);

    public bool TryReadInt(Span<byte> buffer, out int value) => BlakeDigests.TryFinish(digest, buffer, out value);
}

internal static class BlakeDigests
{
    public static void Append<T>(IDigest digest, Span<T> data) where T : struct
        => digest.BlockUpdate(MemoryMarshal.AsBytes(data));

    public static bool TryFinish(IDigest digest, Span<byte> destination, out int written)
    {
        written = digest.GetDigestSize();
        if (destination.Length < written)
        {
            written = 0;
            return false;
        }
        digest.DoFinal(destination);
        return true;
    }

    public static byte[] Hash(IDigest digest, ReadOnlySpan<byte> data)
    {
        digest.BlockUpdate(data);
        byte[] hash = new byte[digest.GetDigestSize()];
        digest.DoFinal(hash, 0);
        return hash;
    }
}
