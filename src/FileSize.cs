using System;
using System.Globalization;
using System.Runtime.CompilerServices;

/// <summary>
/// A size in bytes, written out in the largest unit (B, KB, MB, GB, TB) that keeps it at least 1.
/// </summary>
public readonly struct FileSize : IEquatable<FileSize>, IComparable<FileSize>
{
    private static readonly string[] units = ["B", "KB", "MB", "GB", "TB", "PB"];

    private readonly long bytes;

    public FileSize(long bytes) => this.bytes = bytes;

    public long Bytes => bytes;

    public static FileSize FromBytes(long bytes) => new(bytes);

    /// <summary>Size from a count of kilobytes.</summary>
    public static FileSize FromUnits(long kilobytes) => new(kilobytes * 1024L);

    public static FileSize ToBytes(long bytes) => new(bytes);

    public static FileSize FromUInt64(ulong bytes) => new(bytes > long.MaxValue ? long.MaxValue : (long)bytes);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsBelow(long value, FileSize size) => value < size.bytes;

    /// <summary>
    /// Writes the size with the given number of decimals in its largest whole unit; Compact leaves out the space
    /// between number and unit. A unit given by name (B, KB, ...) is used instead of the largest one.
    /// </summary>
    public string Format(IFormatProvider? provider, int decimals, SizeFormatFlags flags, string? unit)
    {
        int index = unit == null ? -1 : Array.FindIndex(units, u => string.Equals(u, unit, StringComparison.OrdinalIgnoreCase));
        double value = bytes;
        if (index < 0)
        {
            index = 0;
            while (Math.Abs(value) >= 1024 && index < units.Length - 1)
            {
                value /= 1024;
                index++;
            }
        }
        else
            value /= Math.Pow(1024, index);
        string number = index == 0 ? bytes.ToString(provider ?? CultureInfo.CurrentCulture) : value.ToString("F" + Math.Max(decimals, 0), provider ?? CultureInfo.CurrentCulture);
        return (flags & SizeFormatFlags.Compact) != 0 ? number + units[index] : number + " " + units[index];
    }

    public override string ToString() => Format(null, 1, SizeFormatFlags.None, null);

    public int CompareTo(FileSize other) => bytes.CompareTo(other.bytes);

    public bool Equals(FileSize other) => bytes == other.bytes;

    public override bool Equals(object? obj) => obj is FileSize other && Equals(other);

    public override int GetHashCode() => bytes.GetHashCode();

    public static implicit operator FileSize(long bytes) => new(bytes);

    public static explicit operator long(FileSize size) => size.bytes;

    public static FileSize operator +(FileSize left, FileSize right) => new(left.bytes + right.bytes);

    public static FileSize operator -(FileSize left, FileSize right) => new(left.bytes - right.bytes);

    public static bool operator ==(FileSize left, FileSize right) => left.bytes == right.bytes;

    public static bool operator !=(FileSize left, FileSize right) => left.bytes != right.bytes;

    public static bool operator <(FileSize left, FileSize right) => left.bytes < right.bytes;

    public static bool operator >(FileSize left, FileSize right) => left.bytes > right.bytes;

    public static bool operator <=(FileSize left, FileSize right) => left.bytes <= right.bytes;

    public static bool operator >=(FileSize left, FileSize right) => left.bytes >= right.bytes;
}

/// <summary>
/// Options of FileSize.Format.
/// </summary>
[Flags]
public enum SizeFormatFlags
{
    None = 0,
    Compact = 1,
}
