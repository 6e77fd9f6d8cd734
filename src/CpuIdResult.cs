/*
 * Holds the four registers returned by one x86 CPUID query as an immutable value with field-wise
 * equality, hashing and a text form. Detected runs the query on first read and reuses the cached
 * registers after that.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Intrinsics.X86;
using System.Text;

public struct CpuIdResult : IEquatable<CpuIdResult>
{
   private static (int, int, int, int)? cached;

   private readonly int eax;
   private readonly int ebx;
   private readonly int ecx;
   private readonly int edx;

   public static CpuIdResult Detected
   {
      get
      {
         // On processors without X86Base support, the cache holds all zeros instead, so Detected
         // then equals default(CpuIdResult).
         cached ??= X86Base.IsSupported ? X86Base.CpuId(1, 0) : default((int, int, int, int));
         return FromTuple(cached.Value);
      }
   }

   public CpuIdResult(int eax, int ebx, int ecx, int edx)
   {
      this.eax = eax;
      this.ebx = ebx;
      this.ecx = ecx;
      this.edx = edx;
   }

   public int Eax => eax;
   public int Ebx => ebx;
   public int Ecx => ecx;
   public int Edx => edx;

   public static CpuIdResult FromTuple((int, int, int, int) registers)
      => new CpuIdResult(registers.Item1, registers.Item2, registers.Item3, registers.Item4);

   public override string ToString()
   {
      var builder = new StringBuilder();
      builder.Append(Strings.Lookup(""));
      builder.Append(Strings.Lookup(""));
      // AppendMembers always returns true, so a space always comes before the closing brace.
      if (AppendMembers(builder))
         builder.Append(' ');
      builder.Append('}');
      return builder.ToString();
   }

   private bool AppendMembers(StringBuilder builder)
   {
      builder.Append(Strings.Lookup(""));
      builder.Append(Eax.ToString());
      builder.Append(Strings.Lookup(""));
      builder.Append(Ebx.ToString());
      builder.Append(Strings.Lookup(""));
      builder.Append(Ecx.ToString());
      builder.Append(Strings.Lookup(""));
      builder.Append(Edx.ToString());
      return true;
   }

   public static bool IsNotEqual(CpuIdResult left, CpuIdResult right) => !IsEqual(left, right);

   public static bool IsEqual(CpuIdResult left, CpuIdResult right) => left.Equals(right);

   public override int GetHashCode()
   {
      var comparer = EqualityComparer<int>.Default;
      int hash = comparer.GetHashCode(eax);
      // Each further register is folded in by multiplying the running hash by a fixed constant and
      // adding that register's hash. The same values in a different register order therefore
      // usually give a different hash.
      hash = hash * -1521134295 + comparer.GetHashCode(ebx);
      hash = hash * -1521134295 + comparer.GetHashCode(ecx);
      return hash * -1521134295 + comparer.GetHashCode(edx);
   }

   public override bool Equals(object obj) => obj is CpuIdResult other && Equals(other);

   public bool Equals(CpuIdResult other)
   {
      var comparer = EqualityComparer<int>.Default;
      // All four registers must match, and evaluation stops at the first difference.
      return comparer.Equals(eax, other.eax)
         && comparer.Equals(ebx, other.ebx)
         && comparer.Equals(ecx, other.ecx)
         && comparer.Equals(edx, other.edx);
   }
}
