using System.Runtime.InteropServices;

public partial struct PointerLayout
{
    /// <summary>The reparse tag: which kind of link the data describes.</summary>
    [FieldOffset(0)] public LinkInfo Tag;

    /// <summary>Length in bytes of the data after the 8-byte header.</summary>
    [FieldOffset(4)] public ushort DataLength;

    /// <summary>The name offsets and lengths of a mount point (junction).</summary>
    [FieldOffset(8)] public MountPointData MountPoint;

    /// <summary>Offsets and lengths (in bytes) of the substitute and print names in the path buffer.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MountPointData
    {
        public ushort SubstituteNameOffset;
        public ushort SubstituteNameLength;
        public ushort PrintNameOffset;
        public ushort PrintNameLength;
    }
}
