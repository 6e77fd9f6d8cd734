/*
 * Splits a FlagSet's 32 bits into two 16-bit halves, high half first; for example, 0x00030005
 * unpacks to (3, 5).
 */
using System.Runtime.CompilerServices;

public static class PackedPairHelper
{
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static (int, int) Unpack(FlagSet value)
      => ((int)(uint)value >>> 16, (int)(uint)value & 0xFFFF);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static int High(FlagSet value) => (int)(uint)value >>> 16;

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static int Low(FlagSet value) => (int)(uint)value & 0xFFFF;
}
