/// <summary>
/// Holds a 32-bit length, a load value and seven 64-bit memory amounts. The constructor zeroes
/// every field and stores the struct's own byte size in length. ToNativeMatrix copies the total and
/// available physical, page-file and virtual amounts into a MemoryStatus as FileSize values.
/// </summary>
public struct NativeMatrixData
{
    private uint length;
    private uint memoryLoad;
    private ulong totalPhysical;
    private ulong availablePhysical;
    private ulong totalPageFile;
    private ulong availablePageFile;
    private ulong totalVirtual;
    private ulong availableVirtual;
    private ulong availableExtendedVirtual;

    public unsafe NativeMatrixData()
    {
        memoryLoad = 0;
        totalPhysical = 0;
        availablePhysical = 0;
        totalPageFile = 0;
        availablePageFile = 0;
        totalVirtual = 0;
        availableVirtual = 0;
        availableExtendedVirtual = 0;
        length = (uint)sizeof(NativeMatrixData);
    }

    public static MemoryStatus ToNativeMatrix(NativeMatrixData data) => new()
    {
        AvailablePageFile = FileSize.FromUInt64(data.availablePageFile),
        AvailablePhysical = FileSize.FromUInt64(data.availablePhysical),
        AvailableVirtual = FileSize.FromUInt64(data.availableVirtual),
        TotalPageFile = FileSize.FromUInt64(data.totalPageFile),
        TotalPhysical = FileSize.FromUInt64(data.totalPhysical),
        TotalVirtual = FileSize.FromUInt64(data.totalVirtual)
    };
}
