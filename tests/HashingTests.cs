using System;
using System.Text;
using Xunit;

public class HashingTests
{
    private static readonly byte[] Check = Encoding.ASCII.GetBytes("123456789");
    private static readonly byte[] Abc = Encoding.ASCII.GetBytes("abc");

    // File hashes: CRC-32 of a stream through HashHelper, written high byte first (its code asks for the reversal),
    // the same as the in-memory hash; a size the algorithm fixes is used, an unknown code gives nothing, and a large
    // size asked of a variable-length hash is refused (BLAKE2b gives at most 64 bytes) without using up the stack.
    [Fact]
    public void Crc32OfStreamMatchesCheckValue()
    {
        byte[] hash = HashHelper.ComputeHashBytes(new System.IO.MemoryStream(Check), StatusCode2.Crc32);
        Assert.Equal("cbf43926", Convert.ToHexStringLower(hash));
        Assert.Equal(hash, Hashing2.ComputeHash(Check, StatusCode2.Crc32));
        Assert.Equal("25f9e794323b453885f5181f1b624d0b", Convert.ToHexStringLower(HashHelper.ComputeHashBytes(new System.IO.MemoryStream(Check), StatusCode2.MD5)));
        Assert.Empty(Hashing2.ComputeHash(Check, (StatusCode2)12345));
        Assert.Empty(HashHelper.ComputeHashBytes(new System.IO.MemoryStream(Check), StatusCode2.Blake2b, 1 << 24));
    }

    // The 16-bit tones against the published check values of their CRC-16 variants.
    [Fact]
    public void Hash16TonesMatchTheirCrc16CheckValues()
    {
        Assert.Equal(0x31C3, Hash16Algorithm.HashStandard(Check, 0));          // XMODEM
        Assert.Equal(0x2189, Hash16Algorithm.HashAlternate(Check, 0));          // KERMIT
        Assert.Equal(0x29B1, Hash16Algorithm.HashMaxSeed(Check, 65535));      // CCITT-FALSE
        Assert.Equal(0xE5CC, Hash16Algorithm.HashCustomSeed(Check, 7439));       // AUG-CCITT
        Assert.Equal(0xF4, Hash8Algorithm.HashToByte(Check, 0));             // CRC-8/SMBUS
    }

    // Streams are hashed in chunks: the hasher must give the one-shot value, high byte first, and start over after a read.
    [Fact]
    public void Hash16OfChunksEqualsOneShotAndResets()
    {
        var hasher = new Hash16Algorithm(Tone.Alternate);
        hasher.Append(Check.AsSpan(0, 4));
        hasher.Append(Check.AsSpan(4));
        Assert.Equal(new byte[] { 0x21, 0x89 }, hasher.GetHashAndReset());
        hasher.Append(Check);
        Assert.Equal(new byte[] { 0x21, 0x89 }, hasher.GetHashAndReset());
    }

    // RIPEMD-160 (the primary hash) and the BLAKE variants against their published "abc" vectors.
    [Fact]
    public void PrimaryAndBlakeHashesMatchPublishedVectors()
    {
        Assert.Equal("8eb208f7e05d987a9b044a8e98c6b087f15a0bfc", Convert.ToHexStringLower(new PrimaryHashAlgorithm().ComputeHash(Abc)));
        Assert.StartsWith("ba80a53f981c4d0d6a2797b69f12f6e9", Convert.ToHexStringLower(HashVariantA.HashData(64, Abc)));
        Assert.Equal("508c5e8c327c14e2e1a72ba34eeb452f37458b209ed63a294d999b4c86675982", Convert.ToHexStringLower(Blake2Factory.HashData(32, Abc)));
        Assert.Equal("6437b3ac38465133ffb63b75273a8db548c558465d79db03fd359c6cd5bd9d85", Convert.ToHexStringLower(Blake3Factory.HashData(32, Abc)));
    }

    // A Guid made of hash bytes carries the version it is asked for.
    [Fact]
    public void GuidFromBytesCarriesTheAskedVersion()
        => Assert.Equal(5, CoreUtilities.GuidFromBytes(Check, 5).Version);
}
