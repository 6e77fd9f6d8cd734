using System;

/// <summary>
/// Flags kept in the second byte of a hash algorithm code (StatusCode2).
/// </summary>
[Flags]
public enum PermissionFlags : byte
{
    None = 0,
    NonCryptographic = 1,
    VariableSize = 2,
    Cryptographic = NonCryptographic | VariableSize,
    Checksum = 4,
    /// <summary>The digest is written low byte first and is reversed to read high byte first.</summary>
    ReverseBytes = 8,
    Reversed = ReverseBytes,
}
