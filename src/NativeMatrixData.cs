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
        AvailablePageFile = FileSize.sig(data.availablePageFile),
        AvailablePhysical = FileSize.sig(data.availablePhysical),
        AvailableVirtual = FileSize.sig(data.availableVirtual),
        TotalPageFile = FileSize.sig(data.totalPageFile),
        TotalPhysical = FileSize.sig(data.totalPhysical),
        TotalVirtual = FileSize.sig(data.totalVirtual)
    };
}
