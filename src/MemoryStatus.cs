/// <summary>
/// The memory figures of the system (NativeMatrixData.ToNativeMatrix): physical, page file and virtual memory,
/// total and available.
/// </summary>
public struct MemoryStatus
{
    public FileSize TotalPhysical;
    public FileSize AvailablePhysical;
    public FileSize TotalVirtual;
    public FileSize AvailableVirtual;
    public FileSize TotalPageFile;
    public FileSize AvailablePageFile;
}
