/*
 * Computes RIPEMD-160 through a BouncyCastle digest, either streamed through the HashAlgorithm
 * calls or in one go through HashData. Both paths share the same digest instance.
 */
using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Digests;

/// <summary>
/// RIPEMD-160, the algorithm behind StatusCode2.PrimaryHash / Ripemd160, as a HashAlgorithm.
/// </summary>
public sealed class PrimaryHashAlgorithm : HashAlgorithm
{
    private readonly RipeMD160Digest digest = new();

    /// <summary>
    /// The hash size is 160 bits, which is the 20 bytes that GetDigestSize reports.
    /// </summary>
    public PrimaryHashAlgorithm() => HashSizeValue = 160;

    public override void Initialize() => digest.Reset();

    protected override void HashCore(byte[] array, int ibStart, int cbSize) => digest.BlockUpdate(array, ibStart, cbSize);

    protected override void HashCore(ReadOnlySpan<byte> source) => digest.BlockUpdate(source);

    protected override byte[] HashFinal()
    {
        byte[] hash = new byte[digest.GetDigestSize()];
        digest.DoFinal(hash, 0);
        return hash;
    }

    /// <summary>The digest of the data.</summary>
    public byte[] HashData(ReadOnlySpan<byte> data)
    {
        // Reset discards any bytes already fed through HashCore, so calling HashData in the middle
        // of a stream loses that stream's data.
        digest.Reset();
        digest.BlockUpdate(data);
        byte[] hash = new byte[digest.GetDigestSize()];
        digest.DoFinal(hash, 0);
        return hash;
    }
}
