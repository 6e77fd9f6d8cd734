public enum ResultCode : byte
{
    None = 0, // inferred: the flags of a keyed join (PairedCollections.Flags) and the change each part stands for (UpdateCollection, AddOrUpdateEntry)
    HasPairs = 1,
    Update = 1,
    Overwrite = 1,
    HasFirst = 2,
    HasSecond = 4,
    Added = 4,
    Add = 4,
}
