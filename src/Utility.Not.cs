/*
 * Byte-level Guid helpers. XorGuids views two Guids as their 16 raw bytes, XORs them and reads the
 * result back. GuidFromBytes squeezes a byte span of any length into 16 bytes and can set a
 * version nibble.
 */
using System;
using System.Numerics.Tensors;
using System.Runtime.InteropServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 分离一个 <see cref="Guid"/> 并将其各字节进行异或再重组成新的 <see cref="Guid"/>
    /// </summary>
    /// <param name="source"></param>
    /// <param name="mask">16 字节的异或源</param>
    /// <returns>分离并进行异或操作后的 <see cref="Guid"/></returns>
    public static Guid XorGuids(Guid source, Guid mask)
    {
        // AsBytes views the Guid's in-memory layout, so the XOR works on that byte order rather
        // than on the string form.
        var sourceBytes = MemoryMarshal.AsBytes(MemoryMarshal.CreateReadOnlySpan(ref source, 1));
        var maskBytes = MemoryMarshal.AsBytes(MemoryMarshal.CreateReadOnlySpan(ref mask, 1));
        Span<byte> result = stackalloc byte[16];
        TensorPrimitives.Xor(sourceBytes, maskBytes, result);
        return MemoryMarshal.Read<Guid>(result);
    }

    /// <summary>
    /// 从字节序列中获取 <see cref="Guid"/> （仅用于 <b>随机/自定义</b> 场景，不适用于 <see cref="Guid"/> 作为<b>唯一标识符</b>的场景）
    /// </summary>
    /// <param name="bytes">字节序列</param>
    /// <param name="version">指定 <see cref="Guid"/> 版本</param>
    /// <returns><see cref="Guid"/></returns>
    public static Guid GuidFromBytes(ReadOnlySpan<byte> bytes, int? version = null)
    {
        Span<byte> buffer = stackalloc byte[16];
        if (bytes.Length <= 16)
        {
            buffer.Clear();
            // Shorter input is right-aligned and zero-padded: 3 bytes land in buffer[13..16] after
            // 13 zeros.
            bytes.CopyTo(buffer[(buffer.Length - bytes.Length)..]);
        }
        else
        {
            var length = bytes.Length;
            var (quotient, remainder) = int.DivRem(length, 16);
            var index = 0;
            var period = 0;
            // Longer input is sampled. For 40 bytes, quotient 2 and remainder 8 give period 5, so
            // bytes 0, 2, 4, 6, 8, then 11 and onward are taken.
            if (remainder > 0) period = length / remainder;
            for (var i = 0; i < 16; i++)
            {
                buffer[i] = bytes[index];
                index += quotient;
                if (period > 0 && (i + 1) % period is 0) index++;
            }

            // The final buffer byte always comes from the last input byte.
            buffer[^1] = bytes[^1];
        }

        // The span constructor reads the third field little-endian, so byte 7 is its high byte,
        // whose top nibble is the version digit in the string form.
        if (version is { }) buffer[7] = (byte)((buffer[7] & 0b0000_1111) | (byte)(version.Value << 4));
        return new(buffer);
    }
}
