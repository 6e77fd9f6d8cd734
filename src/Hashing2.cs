/*
 * Hashes byte spans or strings with an algorithm chosen by a StatusCode2 value. ComputeHash
 * dispatches to a library or project hasher, takes the output size for size-taking algorithms from
 * the algorithm code or from its size argument, and then reverses the bytes when a flag in the
 * code asks for it. ComputeStringHash turns text into bytes, on the stack when short, and passes
 * them to ComputeHash. Hash16 and Hash16Bytes give a 16-bit hash in several tones, and properties
 * expose per-thread hasher instances and a lazily built list of algorithms the platform does not
 * support.
 */
using System;
using System.Collections.Generic;
using System.IO.Hashing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

/// <summary>
/// Hashing of bytes and strings with a selectable algorithm.
/// </summary>
public static class Hashing2
{
    /// <summary>
    /// Stays null until UnsupportedAlgorithms is first read.
    /// </summary>
    static private StatusCode2[] unsupportedCache;

    /// <summary>
    /// Empty input goes to HashEmpty for every tone, so the seeded methods only ever see data. Each
    /// tone maps to one static Hash16Algorithm method with its own fixed second argument.
    /// </summary>
    public static ushort Hash16(System.ReadOnlySpan<byte> data, Tone tone = Tone.Standard)
    {
        ushort result;
        if (data.IsEmpty)
        {
            result = Hash16Algorithm.HashEmpty(tone);
        }
        else
        {
            switch (tone)
            {
                case Tone.Standard:
                    result = Hash16Algorithm.HashStandard(data, 0);
                    break;
                case Tone.Alternate:
                    result = Hash16Algorithm.HashAlternate(data, 0);
                    break;
                case Tone.LengthSeeded:
                    result = Hash16Algorithm.HashLengthSeeded(data, 0, true);
                    break;
                case Tone.MaxSeed:
                    result = Hash16Algorithm.HashMaxSeed(data, 65535);
                    break;
                case Tone.CustomSeed:
                    result = Hash16Algorithm.HashCustomSeed(data, 7439);
                    break;
                case Tone.AlternateLengthSeeded:
                    result = Hash16Algorithm.HashAlternateLengthSeeded(data, 0, true);
                    break;
                // A tone with no case yields 0 rather than throwing.
                default:
                    result = 0;
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// The high byte comes first: a hash of 0x1234 gives [0x12, 0x34].
    /// </summary>
    public static byte[] Hash16Bytes(System.ReadOnlySpan<byte> data, Tone tone = Tone.Standard)
    {
        ushort hash = Hash16(data, tone);
        return [
            (byte)(hash >> 8),
            (byte)hash
        ];
    }
    
    /// <summary>
    /// Filled on first read and reused afterwards, so a support check runs once rather than on
    /// every read.
    /// </summary>
    public static StatusCode2[] UnsupportedAlgorithms
    {
        get
        {
            return unsupportedCache ?? (unsupportedCache = CollectUnsupported());
        }
    }
    
    /// <summary>
    /// Each SHAKE and SHA-3 type reports its own support through IsSupported, so the list can hold
    /// zero to five entries.
    /// </summary>
    private static StatusCode2[] CollectUnsupported()
    {
        List<StatusCode2> list = new();

        if (!Shake128.IsSupported)
        {
            list.Add(StatusCode2.Shake128);
        }
        if (!Shake256.IsSupported)
        {
            list.Add(StatusCode2.Shake256);
        }
        if (!System.Security.Cryptography.SHA3_256.IsSupported)
        {
            list.Add(StatusCode2.Sha3_256);
        }
        if (!System.Security.Cryptography.SHA3_384.IsSupported)
        {
            list.Add(StatusCode2.Sha3_384);
        }
        if (!System.Security.Cryptography.SHA3_512.IsSupported)
        {
            list.Add(StatusCode2.Sha3_512);
        }

        return list.ToArray();
    }

    /// <summary>
    /// Thread-local instance of the primary hash algorithm for hot paths.
    /// </summary>
    public static PrimaryHashAlgorithm PrimaryHasher => primaryHasher.Value;

    private static readonly ThreadLocal<PrimaryHashAlgorithm> primaryHasher = new ThreadLocal<PrimaryHashAlgorithm>(() => new PrimaryHashAlgorithm());            // Thread-local instances for hot paths

    /// <summary>
    /// Thread-local instance of the 16-bit hash algorithm for hot paths.
    /// </summary>
    public static Hash16Algorithm Hash16Hasher => hash16Hasher.Value;

    /// <summary>
    /// Each thread builds its own instance on first access to Value and never shares it; the 16-bit
    /// one is fixed to Tone.Standard. Hash16 and ComputeHash use the static methods, not these
    /// instances.
    /// </summary>
    private static readonly ThreadLocal<Hash16Algorithm> hash16Hasher = new ThreadLocal<Hash16Algorithm>(() => new Hash16Algorithm(Tone.Standard));

    /// <summary>
    /// Thread-local instance of the 8-bit hash algorithm for hot paths.
    /// </summary>
    public static Hash8Algorithm Hash8Hasher => hash8Hasher.Value;

    private static readonly ThreadLocal<Hash8Algorithm> hash8Hasher = new ThreadLocal<Hash8Algorithm>(() => new Hash8Algorithm());

    /// <summary>
    /// Thread-local instance of Crc32 for hot paths.
    /// </summary>
    public static Crc32 ThreadCrc32 => crc32.Value;

    private static readonly ThreadLocal<Crc32> crc32 = new ThreadLocal<Crc32>(() => new Crc32());

    /// <summary>
    /// Thread-local instance of Crc64 for hot paths.
    /// </summary>
    public static Crc64 ThreadCrc64 => crc64.Value;

    private static readonly ThreadLocal<Crc64> crc64 = new ThreadLocal<Crc64>(() => new Crc64());

    /// <summary>
    /// Thread-local instance of XxHash32 for hot paths.
    /// </summary>
    public static XxHash32 ThreadXxHash32 => xxHash32.Value;

    private static readonly ThreadLocal<XxHash32> xxHash32 = new ThreadLocal<XxHash32>(() => new XxHash32());

    /// <summary>
    /// Thread-local instance of XxHash64 for hot paths.
    /// </summary>
    public static XxHash64 ThreadXxHash64 => xxHash64.Value;

    private static readonly ThreadLocal<XxHash64> xxHash64 = new ThreadLocal<XxHash64>(() => new XxHash64());

    /// <summary>
    /// Thread-local instance of XxHash128 for hot paths.
    /// </summary>
    public static XxHash128 ThreadXxHash128 => xxHash128.Value;

    private static readonly ThreadLocal<XxHash128> xxHash128 = new ThreadLocal<XxHash128>(() => new XxHash128());

    /// <summary>
    /// Thread-local instance of XxHash3 for hot paths.
    /// </summary>
    public static XxHash3 ThreadXxHash3 => xxHash3.Value;

    private static readonly ThreadLocal<XxHash3> xxHash3 = new ThreadLocal<XxHash3>(() => new XxHash3());

    /// <summary>
    /// Computes the hash of the data with the given algorithm; the size is used when the algorithm does not fix one.
    /// </summary>
    public static byte[] ComputeHash(System.ReadOnlySpan<byte> data, StatusCode2 algorithm, int size = 0)
    {
        // The output length for the SHAKE, VariantA, Blake2 and Blake3 cases is the value
        // GetHighByte takes from the algorithm code; only when that is zero does the size argument
        // apply. Cases whose names carry a size still pass this value.
        int shake2 = CoreUtilities.GetHighByte(algorithm);
        if (shake2 == 0)
        {
            shake2 = size;
        }
        byte[] result;
        switch (algorithm)
        {
            // None and, through the default case, any code without a case give an empty array,
            // which also skips the reversal step.
            case StatusCode2.None:
                result = Array.Empty<byte>();
                break;
            case StatusCode2.Md5:
                result = MD5.HashData(data);
                break;
            case StatusCode2.Sha1:
                result = SHA1.HashData(data);
                break;
            case StatusCode2.Sha256:
                result = SHA256.HashData(data);
                break;
            case StatusCode2.Sha384:
                result = SHA384.HashData(data);
                break;
            case StatusCode2.Sha512:
                result = SHA512.HashData(data);
                break;
            case StatusCode2.PrimaryHash:
                result = PrimaryHasher.HashData(data);
                break;
            // Hash8 gives one byte, and Hash16 gives two bytes with the standard tone, the first
            // being the high byte.
            case StatusCode2.Hash8:
                result = new byte[] { Hash8Algorithm.HashToByte(data, 0) };
                break;
            case StatusCode2.Hash16:
                result = Hash16Bytes(data);
                break;
            case StatusCode2.Crc32:
                result = Crc32.Hash(data);
                break;
            case StatusCode2.Crc64:
                result = Crc64.Hash(data);
                break;
            case StatusCode2.Sha3_256:
                result = SHA3_256.HashData(data);
                break;
            case StatusCode2.Sha3_384:
                result = SHA3_384.HashData(data);
                break;
            case StatusCode2.Sha3_512:
                result = SHA3_512.HashData(data);
                break;
            case StatusCode2.Shake128:
                result = Shake128.HashData(data, shake2);
                break;
            case StatusCode2.Shake128_128:
                result = Shake128.HashData(data, shake2);
                break;
            case StatusCode2.Shake128_256:
                result = Shake128.HashData(data, shake2);
                break;
            case StatusCode2.Shake256:
                result = Shake256.HashData(data, shake2);
                break;
            case StatusCode2.Shake256_128:
                result = Shake256.HashData(data, shake2);
                break;
            case StatusCode2.Shake256_256:
                result = Shake256.HashData(data, shake2);
                break;
            case StatusCode2.Shake256_512:
                result = Shake256.HashData(data, shake2);
                break;
            case StatusCode2.VariantA:
                result = HashVariantA.HashData(shake2, data);
                break;
            case StatusCode2.VariantA_128:
                result = HashVariantA.HashData(shake2, data);
                break;
            case StatusCode2.VariantA_192:
                result = HashVariantA.HashData(shake2, data);
                break;
            case StatusCode2.VariantA_256:
                result = HashVariantA.HashData(shake2, data);
                break;
            case StatusCode2.VariantA_512:
                result = HashVariantA.HashData(shake2, data);
                break;
            case StatusCode2.Blake2:
                result = Blake2Factory.HashData(shake2, data);
                break;
            case StatusCode2.Blake2_128:
                result = Blake2Factory.HashData(shake2, data);
                break;
            case StatusCode2.Blake2_192:
                result = Blake2Factory.HashData(shake2, data);
                break;
            case StatusCode2.Blake2_256:
                result = Blake2Factory.HashData(shake2, data);
                break;
            case StatusCode2.Blake3_256:
                result = Blake3Factory.HashData(shake2, data);
                break;
            // The xxHash variants all use seed 0, and CRC and xxHash results come from the static
            // Hash methods rather than the per-thread instances.
            case StatusCode2.XxHash32:
                result = XxHash32.Hash(data, 0);
                break;
            case StatusCode2.XxHash64:
                result = XxHash64.Hash(data, 0L);
                break;
            case StatusCode2.XxHash128:
                result = XxHash128.Hash(data, 0L);
                break;
            case StatusCode2.XxHash3:
                result = XxHash3.Hash(data, 0L);
                break;
            default:
                result = Array.Empty<byte>();
                break;
        }
        byte[] hash = result;
        // Reversal is decided by the PermissionFlags.Reversed bit of the byte GetMiddleHighByte
        // takes from the code, and happens only for a non-empty result.
        if (hash.Length != 0)
        {
            bool reverse = (CoreUtilities.GetMiddleHighByte(algorithm) & PermissionFlags.Reversed) != 0;
            if (reverse)
            {
                ArrayHelpers.ReverseRange(hash, 0, null);
            }
        }
        return hash;
    }

    public static byte[] ComputeStringHash(string text, StatusCode2 algorithm, BindingOptions<TextEncoding> encodingOption, int size = 0)
    {
        // Null or empty text returns an empty array without hashing, whereas ComputeHash on empty
        // data can still return a full digest, such as 32 bytes for SHA-256.
        if (string.IsNullOrEmpty(text))
        {
            return Array.Empty<byte>();
        }
        TextEncoding result;
        if (encodingOption.TryGetValue(out result))
        {
            var encoding = result.Inner;
            // Four bytes per char bounds the stack buffer, so texts of up to 512 chars are encoded
            // on the stack; 300 chars, for example, take a 1200-byte buffer.
            int maxByteCount = text.Length * 4;
            if (maxByteCount <= 2048)
            {
                Span<byte> stackBuffer = stackalloc byte[maxByteCount];
                Span<byte> buffer = stackBuffer;
                int bytesWritten;
                // Only the written prefix of the buffer is hashed.
                if (encoding.TryGetBytes(text.AsSpan(), buffer, out bytesWritten))
                {
                    return ComputeHash(StringJoiner.SliceReadOnly<byte>(buffer, 0, bytesWritten), algorithm, size);
                }
            }
            // Reached for longer text or when TryGetBytes cannot fit the bytes, in which case the
            // encoding allocates an array on the heap.
            return ComputeHash(encoding.GetBytes(text), algorithm, size);
        }
        // With no encoding set, the chars themselves pass through ByteConverter.AsBytes<char>
        // instead of being encoded.
        return ComputeHash(ByteConverter.AsBytes<char>(text.AsSpan()), algorithm, size);
    }
}
