/*
 * PointerSize is 16 for mount points, 20 for symbolic links and 8 otherwise, chosen by Tag.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public partial struct PointerLayout
{
    public int PointerSize => Tag switch
    {
        LinkInfo.MountPoint => 16,
        LinkInfo.SymbolicLink => 20,
        _ => 8
    };
}
