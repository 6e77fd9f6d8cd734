using System;

/// <summary>Facts about the machine.</summary>
public static class SystemInfo
{
    /// <summary>Memory the machine has, in bytes.</summary>
    public static long PhysicalMemory => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
}
