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
        amgu = FileSize.sig(data.availablePageFile),
        amgq = FileSize.sig(data.availablePhysical),
        amgs = FileSize.sig(data.availableVirtual),
        amgt = FileSize.sig(data.totalPageFile),
        amgp = FileSize.sig(data.totalPhysical),
        amgr = FileSize.sig(data.totalVirtual)
    };
}
