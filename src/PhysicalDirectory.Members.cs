using System.Collections.Generic;
using System.Text;

public partial class PhysicalDirectory : IEntryDerived<CatalogSource, FileSystemEntry, PhysicalDirectory, FileEntry>, IIdentified2<PhysicalDirectory>,
    IEnumerable<FileEntry>, IEnumerable<FileSystemEntry>, ITreeNode<FileSystemEntry>
{
    bool EntryStore.IsPresent => Exists;

    EntryStore EntryStore.Context => ParentDirectory;

    public bool CanAppend(StringBuilder builder)
    {
        builder.Append(FullPath.RawPath);
        return true;
    }
}
