using System;
using System.Buffers;
using System.IO;
using System.IO.Hashing;
using System.Threading;

public static partial class HashHelper {
    private const int StreamBufferSize = 81920;

    /// <summary>
    /// Hashes the rest of the stream with a (thread-local, so first reset) non-cryptographic hasher into destination;
    /// returns the bytes written, 0 when destination is too small.
    /// </summary>
    public static int HashNonCryptographic<T>(Stream stream, T hasher, Span<byte> destination, CancellationToken cancellation = default)
        where T : NonCryptographicHashAlgorithm {
        hasher.Reset();
        byte[] buffer = ArrayPool<byte>.Shared.Rent(StreamBufferSize);
        try {
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) {
                cancellation.ThrowIfCancellationRequested();
                hasher.Append(buffer.AsSpan(0, read));
            }
        } finally {
            ArrayPool<byte>.Shared.Return(buffer);
        }
        return hasher.TryGetHashAndReset(destination, out int written) ? written : 0;
    }

    /// <summary>
    /// Hashes the rest of the stream with a BLAKE hasher into destination; returns the bytes written.
    /// </summary>
    public static int HashBlake<T>(Stream stream, T hasher, Span<byte> destination, CancellationToken cancellation = default)
        where T : struct, IBufferReader {
        byte[] buffer = ArrayPool<byte>.Shared.Rent(StreamBufferSize);
        try {
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) {
                cancellation.ThrowIfCancellationRequested();
                hasher.Fill(buffer.AsSpan(0, read));
            }
        } finally {
            ArrayPool<byte>.Shared.Return(buffer);
        }
        return hasher.TryReadInt(destination, out int written) ? written : 0;
    }
}
