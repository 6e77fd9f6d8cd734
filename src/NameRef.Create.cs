public partial struct NameRef
{
    /// <summary>
    /// Each factory overload hands its argument to the matching From method; here a Pitch goes
    /// through FromMask.
    /// </summary>
    static NameRef IOperationFactory<Pitch, NameRef>.Create(Pitch value) => FromMask(value);

    static NameRef IOperationFactory<Pattern, NameRef>.Create(Pattern value) => FromFlags(value);

    static NameRef IOperationFactory<GlobPattern, NameRef>.Create(GlobPattern value) => FromName(value);

    /// <summary>
    /// A string goes through FromString; the interface picks the overload by source type.
    /// </summary>
    static NameRef IOperationFactory<string, NameRef>.Create(string value) => FromString(value);

    static NameRef IOperationFactory<FileType, NameRef>.Create(FileType value) => FromExtension(value);
}
