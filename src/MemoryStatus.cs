/// <summary>
/// The memory figures of the system (NativeMatrixData.ToNativeMatrix): physical, page file and virtual memory,
/// total and available.
/// </summary>
public struct MemoryStatus
{
    public FileSize amgp;
    public FileSize amgq;
    public FileSize amgr;
    public FileSize amgs;
    public FileSize amgt;
    public FileSize amgu;
}
