using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

/// <summary>
/// Provides functionalty for working with portable executable (PE) files
/// </summary>
public static class PeImageReader
{
    #region --Constants--

    /// <summary>
    /// Identifier of the Fowler–Noll–Vo hash algorithm
    /// </summary>
    private const int HashAlgorithmFnv1A = 14;

    /// <summary>
    /// Metadata root signature
    /// </summary>
    private const uint LightSignature = 0x424A5342U;

    /// <summary>
    /// Identifier of the cyclic redundancy check
    /// </summary>
    private const int HashAlgorithmCrc32 = 6;

    /// <summary>
    /// Flag of wide string heap indexes
    /// </summary>
    private const int OffsetSmaller = 1;

    /// <summary>
    /// Narrow index size in bytes; also the flag of wide GUID heap indexes
    /// </summary>
    private const int OffsetSmall = 2;

    /// <summary>
    /// Wide index size in bytes; also the flag of wide blob heap indexes
    /// </summary>
    private const int OffsetLarge = 4;
    #region Для хеширования
    /// <summary>
    /// Prime for hash algotithm
    /// </summary>
    private const ulong FNV1APrime64 = 11400714785074694791ul;

    /// <summary>
    /// Basis for hash algotithm
    /// </summary>
    private const ulong FNV1ABasis64 = 14029467366897019727ul;

    /// <summary>
    /// Prime for hash algotithm
    /// </summary>
    private const ulong XXHash64Prime1 = 18397679294719823053ul;

    /// <summary>
    /// Prime for hash algotithm
    /// </summary>
    private const ulong XXHash64Prime2 = 99194853094755497UL;
    #endregion
    #endregion
    #region --Methods (8) --

    #region Г
    /// <summary>
    /// Implements hashing algorithms
    /// </summary>
    /// <param name="binaryReader">Current binary reader</param>
    /// <param name="buffer">Not optimal array buffer</param>
    /// <param name="offset">Length with offset</param>
    /// <param name="hash">First seed funtion</param>
    /// <param name="hash64">Second seed function</param>
    private static void FNV1A(BinaryReader binaryReader, byte[] buffer, long offset, ref ulong hash, ref ulong hash64)
    {
        binaryReader.BaseStream.Seek(offset, SeekOrigin.Begin);

        var header = binaryReader.ReadByte();
        var type = header & 0x3;

        var bytes = Span<byte>.Empty;
        if (type is 0x2)
        {
            var length = header >> 2;
            bytes = buffer.AsSpan(0, length);
        }
        else if (type is 0x3)
        {
            var numberBufferOffset = ((ushort)(binaryReader.ReadByte() << 8 | header) >> 12 & 0xf) * 4;

            binaryReader.BaseStream.Seek(offset + 4, SeekOrigin.Begin);

            var declaredLength = binaryReader.ReadUInt32();
            binaryReader.BaseStream.Seek(offset + numberBufferOffset, SeekOrigin.Begin);

            var remaining = binaryReader.BaseStream.Length - binaryReader.BaseStream.Position;
            if (declaredLength > remaining || declaredLength > (uint)Array.MaxLength)
            {
                return;
            }

            var numberBufferLength = (int)declaredLength;
            if (numberBufferLength > buffer.Length)
            {
                buffer = new byte[numberBufferLength];
            }

            bytes = buffer.AsSpan(0, numberBufferLength);
        }
        else
        {
            return;
        }

        binaryReader.Read(bytes);
        foreach (var current in bytes)
        {
            hash ^= current;
            hash *= FNV1APrime64;

            hash64 ^= current;
            hash64 *= FNV1ABasis64;
        }
    }
    #endregion
    /// <summary>
    /// Reads the section table of a Portable Executable (PE) file and locates the data directory entry
    /// </summary>
    /// <param name="reader">The BinaryReader used to read the PE file</param>
    /// <param name="sections">The PE sections</param>
    /// <param name="dllNames">Raw offset of the data directory entry</param>
    /// <returns><c>true</c> if successed</returns>
    private static bool ReadIAT(BinaryReader reader, out List<SectionHeader> sections, out long dllNames)
    {
        dllNames = -1;
        sections = [];
        reader.BaseStream.Seek(0x3c, SeekOrigin.Begin);
        var eMagic = reader.ReadUInt32();

        reader.BaseStream.Seek(eMagic, SeekOrigin.Begin);
        if (reader.ReadUInt32() != 0x4550)
        {
            return false;
        }

        reader.BaseStream.Seek(+2, SeekOrigin.Current);
        ushort sectionCount = reader.ReadUInt16();
        reader.BaseStream.Seek(+12, SeekOrigin.Current);

        var optionalHeaderSize = reader.ReadUInt16();
        reader.BaseStream.Seek(+2, SeekOrigin.Current);
        var currentOffset = reader.BaseStream.Position;

        var offsetSectionsTable = (reader.ReadUInt16() == 0x20B ? 112 : 96) + 112;
        reader.BaseStream.Seek(currentOffset + offsetSectionsTable, SeekOrigin.Begin);

        var importVirtual = reader.ReadUInt32();
        _ = reader.ReadUInt32();

        reader.BaseStream.Seek(currentOffset + optionalHeaderSize, SeekOrigin.Begin);
        for (var index = 0; index < sectionCount; index++)
        {
            reader.BaseStream.Seek(8, SeekOrigin.Current);

            var virtualSize = reader.ReadUInt32();
            var virtualAddress = reader.ReadUInt32();
            var sizeOfRawData = reader.ReadUInt32();
            var pointerOfRawData = reader.ReadUInt32();

            reader.BaseStream.Seek(16, SeekOrigin.Current);

            var size = Math.Max(virtualSize, sizeOfRawData);
            if (importVirtual >= virtualAddress && importVirtual < virtualAddress + size)
            {
                dllNames = pointerOfRawData + (importVirtual - virtualAddress);
            }

            sections.Add(new SectionHeader { 
                VirtualAddress = virtualAddress, 
                VirtualSize = virtualSize,
                RawPointer = pointerOfRawData,
                RawSize = sizeOfRawData
            });
        }

        return dllNames >= 0;
    }

    /// <summary>
    /// Converts a relative virtual address in a real address
    /// </summary>
    /// <param name="sections">Map table of matching virtual addresses of the sections</param>
    /// <param name="rv">Relative virtual address</param>
    /// <returns>Real address</returns>
    private static long AddressRVtoRaw(List<SectionHeader> sections, uint rv)
    {
        foreach (var current in sections)
        {
            var rvBegin = current.VirtualAddress;
            var rvEnd = rvBegin + Math.Max(current.VirtualSize, current.RawSize);

            if (rv >= rvBegin && rv < rvEnd)
            {
                return current.RawPointer + (rv - rvBegin);
            }
        }

        return -1;
    }
    #region Н
    /// <summary>
    /// Reads a zero-terminated sequence of bytes and decodes it to a standard string
    /// </summary>
    /// <param name="reader">Current reader</param>
    /// <returns>Decoded string</returns>
    private static string ReadCString(BinaryReader reader)
    {
        var bytes = new List<byte>();
        byte current;

        while ((current = reader.ReadByte()) != 0)
        {
            bytes.Add(current);
        }

        return Encoding.UTF8.GetString(bytes.ToArray());
    }
    #endregion
    #region О
    /// <summary>
    /// Calculates the row size of a metadata table
    /// </summary>
    /// <param name="property">Row counts of the metadata tables</param>
    /// <param name="type">Index of the metadata table</param>
    /// <param name="mark">Heap sizes flags</param>
    /// <returns>Row size in bytes</returns>
    private static int OffsetStreamIndex(ReadOnlySpan<int> property, int type, byte mark) => type switch
    {
        0 => 2 + HeapIndexSize(mark, OffsetSmaller) + 3 * HeapIndexSize(mark, OffsetSmall),

        1 => StreamSize(property) + 2 * HeapIndexSize(mark, OffsetSmaller),

        2 => 4 + 2 * HeapIndexSize(mark, OffsetSmaller) + StreamSubSize(property) +
            (property[4] < 0xFFFF ? OffsetSmall : OffsetLarge) +
            (property[6] < 0xFFFF ? OffsetSmall : OffsetLarge),

        3 => property[4] < 0xFFFF ? OffsetSmall : OffsetLarge,

        4 => 2 + HeapIndexSize(mark, OffsetSmaller) + HeapIndexSize(mark, OffsetLarge),

        5 => property[6] < 0xFFFF ? OffsetSmall : OffsetLarge,

        6 => 8 + HeapIndexSize(mark, OffsetSmaller) + HeapIndexSize(mark, OffsetLarge) +
            (property[8] < 0xFFFF ? OffsetSmall : OffsetLarge),
        _ => 0
    };

    /// <summary>
    /// Provides the size of a heap index depending on the heap sizes flags
    /// </summary>
    /// <param name="mark">Heap sizes flags</param>
    /// <param name="flag">Flag of the heap</param>
    /// <returns>Index size in bytes</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int HeapIndexSize(byte mark, int flag) =>
        (mark & flag) == 0 ? OffsetSmall : OffsetLarge;

    /// <summary>
    /// Provides the size of a resolution scope coded index
    /// </summary>
    /// <param name="property">Row counts of the metadata tables</param>
    /// <returns>Coded index size in bytes</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int StreamSize(ReadOnlySpan<int> property) =>
        property switch
        {
            _
                when Math.Max(Math.Max(property[0], property[26]),
                    Math.Max(property[35], property[1])) < 0x4000 => OffsetSmall,
            _ => OffsetLarge
        };

    /// <summary>
    /// Provides the size of a type reference coded index
    /// </summary>
    /// <param name="property">Row counts of the metadata tables</param>
    /// <returns>Coded index size in bytes</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int StreamSubSize(ReadOnlySpan<int> property) =>
        property switch
        {
            _
                when Math.Max(
                    Math.Max(property[2], property[1]),
                    property[27]) < 0x4000 => OffsetSmall,
            _ => OffsetLarge
        };
    #endregion
    #endregion
    #region --Nested types--

    /// <summary>
    /// Entry of the section table
    /// </summary>
    private record struct SectionHeader
    {
        /// <summary>
        /// Relative virtual address of the section
        /// </summary>
        [JsonPropertyName("")]
        public uint VirtualAddress { get; init; }

        /// <summary>
        /// Size of the section in memory
        /// </summary>
        [JsonPropertyName("")]
        public uint VirtualSize { get; init; }

        /// <summary>
        /// File offset of the section data
        /// </summary>
        [JsonPropertyName("")]
        public uint RawPointer { get; init; }

        /// <summary>
        /// Size of the section data in the file
        /// </summary>
        [JsonPropertyName("")]
        public uint RawSize { get; init; }
    }
    #endregion
}
