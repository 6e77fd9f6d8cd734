using System;

/// <summary>
/// A digest with the algorithm that made it.
/// </summary>
public readonly struct HashResult
{
    public HashResult(StatusCode2 algorithm, byte[] hash)
    {
        Algorithm = algorithm;
        Hash = hash ?? [];
    }

    public StatusCode2 Algorithm { get; }

    public byte[] Hash { get; }

    public bool IsEmpty => Hash == null || Hash.Length == 0;

    /// <summary>The digest as lowercase hex.</summary>
    public override string ToString() => Hash == null ? "" : Convert.ToHexStringLower(Hash);
}
