/*
 * Hashes a stream with an algorithm chosen by a StatusCode2 code, writing into a caller's span or
 * returning a new array. The code carries the output length, read with CoreUtilities.GetHighByte,
 * where zero means the caller chooses the length. It also carries a ReverseBytes flag in the byte
 * read by GetMiddleHighByte. ComputeHashBytes sizes a buffer from that length; HashInto dispatches
 * to the platform, System.IO.Hashing or project hashers and reports how many bytes it wrote;
 * ComputeHashResult pairs the bytes with their algorithm.
 */
using System;
using System.IO;
using System.IO.Hashing;
using System.Security.Cryptography;

public static partial class HashHelper {
    public static byte[] ComputeHashBytes(Stream? stream, StatusCode2 algorithm, int size = 0) {
        if (stream == null)
            return [];
        // A code whose high byte is 32 gets 32 bytes whatever size says. size applies only when
        // that byte is zero, and if both are zero nothing is hashed.
        int length = CoreUtilities.GetHighByte(algorithm);
        if (length == 0)
            length = size;
        if (length == 0)
            return [];
        // Outputs up to 256 bytes live on the stack; larger ones use a heap array.
        Span<byte> buffer = length <= 256 ? stackalloc byte[length] : new byte[length];
        // Any count other than the buffer length, including 0 for an unknown code, returns an
        // empty array instead of a partly filled one.
        if (HashInto(stream, algorithm, buffer) != buffer.Length)
            return [];
        return buffer.ToArray();
    }

    public static int HashInto(Stream? stream, StatusCode2 algorithm, Span<byte> destination) {
        if (stream == null)
            return 0;
        int size = CoreUtilities.GetHighByte(algorithm);
        // Cases that do not assign written keep this value. That is either the fixed size from the
        // code, or -1, which is turned into the whole destination length below.
        int written = size > 0 ? size : -1;
        switch (algorithm) {
            // Variable-length SHAKE fills all of destination; the sized variants write only the
            // first size bytes.
            case StatusCode2.Shake128:
                Shake128.HashData(stream, destination);
                break;
            case StatusCode2.Shake128_128:
            case StatusCode2.Shake128_256:
                Shake128.HashData(stream, destination.Slice(0, size));
                break;
            case StatusCode2.Shake256:
                Shake256.HashData(stream, destination);
                break;
            case StatusCode2.Shake256_128:
            case StatusCode2.Shake256_256:
            case StatusCode2.Shake256_512:
                Shake256.HashData(stream, destination.Slice(0, size));
                break;
            // The hash is copied into destination, which must be at least as long as the hash, and
            // the hash's own length is reported.
            case StatusCode2.Ripemd160: {
                byte[] hash = Hashing2.PrimaryHasher.ComputeHash(stream);
                if (hash.Length != 0)
                    hash.AsSpan().CopyTo(destination);
                written = hash.Length;
                break;
            }
            case StatusCode2.None:
                written = 0;
                break;
            case StatusCode2.MD5:
                written = MD5.HashData(stream, destination);
                break;
            case StatusCode2.SHA1:
                written = SHA1.HashData(stream, destination);
                break;
            case StatusCode2.SHA256:
                written = SHA256.HashData(stream, destination);
                break;
            case StatusCode2.SHA384:
                written = SHA384.HashData(stream, destination);
                break;
            case StatusCode2.SHA512:
                written = SHA512.HashData(stream, destination);
                break;
            case StatusCode2.Hash8:
                written = HashNonCryptographic<Hash8Algorithm>(stream, Hashing2.Hash8Hasher, destination, default);
                break;
            case StatusCode2.Hash16:
                written = HashNonCryptographic<Hash16Algorithm>(stream, Hashing2.Hash16Hasher, destination, default);
                break;
            case StatusCode2.Crc32:
                written = HashNonCryptographic<Crc32>(stream, Hashing2.ThreadCrc32, destination, default);
                break;
            case StatusCode2.Crc64:
                written = HashNonCryptographic<Crc64>(stream, Hashing2.ThreadCrc64, destination, default);
                break;
            case StatusCode2.SHA3_256:
                written = SHA3_256.HashData(stream, destination);
                break;
            case StatusCode2.SHA3_384:
                written = SHA3_384.HashData(stream, destination);
                break;
            case StatusCode2.SHA3_512:
                written = SHA3_512.HashData(stream, destination);
                break;
            case StatusCode2.Blake2b:
                // Unsized Blake2b and Blake2s take their output length from destination; the sized
                // variants take it from the code.
                written = HashBlake<InlineBuffers>(stream, HashVariantA.Create(destination.Length), destination, default);
                break;
            case StatusCode2.Blake2b128:
            case StatusCode2.Blake2b192:
            case StatusCode2.Blake2b256:
            case StatusCode2.Blake2b512:
                written = HashBlake<InlineBuffers>(stream, HashVariantA.Create(size), destination, default);
                break;
            case StatusCode2.Blake2s:
                written = HashBlake<Blake2Variant>(stream, Blake2Factory.Create(destination.Length), destination, default);
                break;
            case StatusCode2.Blake2s128:
            case StatusCode2.Blake2s192:
            case StatusCode2.Blake2s256:
                written = HashBlake<Blake2Variant>(stream, Blake2Factory.Create(size), destination, default);
                break;
            case StatusCode2.Blake3:
                written = HashBlake<Blake3Variant>(stream, Blake3Factory.Create(), destination, default);
                break;
            case StatusCode2.XxHash32:
                written = HashNonCryptographic<XxHash32>(stream, Hashing2.ThreadXxHash32, destination, default);
                break;
            case StatusCode2.XxHash64:
                written = HashNonCryptographic<XxHash64>(stream, Hashing2.ThreadXxHash64, destination, default);
                break;
            case StatusCode2.XxHash128:
                written = HashNonCryptographic<XxHash128>(stream, Hashing2.ThreadXxHash128, destination, default);
                break;
            case StatusCode2.XxHash3:
                written = HashNonCryptographic<XxHash3>(stream, Hashing2.ThreadXxHash3, destination, default);
                break;
            default:
                written = 0;
                break;
        }
        if (written == -1)
            written = destination.Length;
        // With the ReverseBytes flag set, only the written prefix is reversed: a 4-byte result 01
        // 02 03 04 becomes 04 03 02 01.
        if (written > 0 && (CoreUtilities.GetMiddleHighByte(algorithm) & PermissionFlags.ReverseBytes) != 0)
            destination.Slice(0, written).Reverse();
        return written;
    }

    public static HashResult ComputeHashResult(Stream? stream, StatusCode2 algorithm, int size = 0) =>
        new HashResult(algorithm, ComputeHashBytes(stream, algorithm, size));
}
